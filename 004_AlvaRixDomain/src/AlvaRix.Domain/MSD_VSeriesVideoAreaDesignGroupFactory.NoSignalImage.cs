/*
 * Works out what a video window shows when it has no signal: blue, black, the output's background
 * color, or one of four sent bitmaps as a data URI. GetNoSignalImage looks up the port's numeric
 * setting, and GetColorFromNoSignalImage turns it into a color string.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
namespace AlvaRix.Domain
{
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private string GetColorFromNoSignalImage(int output, int windowNumber, dynamic noSignalImageJson, dynamic backgroundColorJson, SendingBitmapBodyGroup sendingBitmapRequests, dynamic outputSettingsPortJson)
        {
            int CaseNumber = GetNoSignalImage(output, windowNumber, noSignalImageJson, outputSettingsPortJson);
            switch (CaseNumber)
            {
                case 0:
                    return ColorTranslator.ToHtml(Color.FromArgb(0, 0, 255));
                case 1:
                    return ColorTranslator.ToHtml(Color.FromArgb(0, 0, 0));
                case 2:
                    // The background color list is zero-based, so output 3 reads entry 2.
                    return ColorTranslator.ToHtml(ExractBackgroundColor(backgroundColorJson, output - 1));
                default:
                    if (CaseNumber >= 3 && CaseNumber <= 6)
                    {
                        // Setting values 3 to 6 map to bitmap entries 0 to 3, so a value of 5
                        // reads entry 2.
                        int SendingBitmapRequestIndex = CaseNumber - 3;
                        return "data:image/bmp;base64," + sendingBitmapRequests[SendingBitmapRequestIndex].Base64BitmapText;
                    }
                    else
                    {
                        // Negative values and values above 6 throw.
                        throw new ArgumentException();
                    }
            }
        }
        private int GetNoSignalImage(int output, int windowNumber, dynamic noSignalImageJson, dynamic outputSettingsPortJson)
        {
            // Even window numbers look for "pinp" ids and odd ones for "out" ids; Regex.IsMatch
            // succeeds if the pattern appears anywhere in the id.
            string keywords = (windowNumber % 2 == 0 ? $"pinp{output}" : $"out{output}");
            Func<dynamic, bool> IsSameType = item => Regex.IsMatch((item.id).ToString(), keywords);
            // The matching port's position is reused as the index into Param, so both lists must
            // keep ports in the same order.
            int outputIndex = DynamicHelper.ForIndex(outputSettingsPortJson.PortType[0].Port, IsSameType);
            return noSignalImageJson.Param[outputIndex].Current;
        }
    }
}
