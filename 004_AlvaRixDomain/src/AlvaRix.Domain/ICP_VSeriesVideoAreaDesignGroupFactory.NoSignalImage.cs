/*
 * Turns a window's no-signal setting into a value for the video area design: either an HTML colour
 * string or a base64 BMP data URI. GetColorFromNoSignalImage gets the setting code from
 * GetNoSignalImage, which finds the window's port in the output settings and reads the matching
 * no-signal parameter.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using AlvaRix.Domain;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private string GetColorFromNoSignalImage(int output, int windowNumber, dynamic noSignalImageJson, dynamic backgroundColorJson, SendingBitmapBodyGroup sendingBitmapRequests, dynamic outputSettingsPortJson)
        {
            int colorType = GetNoSignalImage(output, windowNumber, noSignalImageJson, outputSettingsPortJson);

            // Any code outside 0 to 6 ends in ArgumentException.
            switch(colorType)
            {
                // BLUE
                case 0:
                    return ColorTranslator.ToHtml(Color.FromArgb(0, 0, 255));

                // BLACK
                case 1:
                    return ColorTranslator.ToHtml(Color.FromArgb(0, 0, 0));

                // BACKGROUND
                case 2:
                    // Background colours are looked up by zero-based output index, so output 1
                    // reads entry 0.
                    return ColorTranslator.ToHtml(ExractBackgroundColor(backgroundColorJson, (output - 1)));

                // BUILT IN
                case 3:
                case 4:
                case 5:
                case 6:
                    // Codes 3 to 6 map to bitmaps 0 to 3; code 5 selects sendingBitmapRequests[2].
                    int fileID = colorType - 3;
                    return "data:image/bmp;base64," + sendingBitmapRequests[fileID].Base64BitmapText;

                default:
                    throw new ArgumentException();
            }
        }

        private int GetNoSignalImage(int output, int windowNumber, dynamic noSignalImageJson, dynamic outputSettingsPortJson)
        {
            string pattern = $"window{windowNumber}";

            Func<dynamic, bool> predicate = item => Regex.IsMatch(item.id.ToString(), pattern);

            // The port's position in the first port type's list also indexes Param, so both lists
            // must keep the same order.
            int index = DynamicHelper.ForIndex(outputSettingsPortJson.PortType[0].Port, predicate);

            return noSignalImageJson.Param[index].Current;
        }
    }
}
