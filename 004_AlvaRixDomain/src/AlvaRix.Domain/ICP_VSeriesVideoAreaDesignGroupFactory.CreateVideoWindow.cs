/*
 * Builds one VideoWindow from a device's dynamic JSON parameter tables. It reads the window's
 * current position, size, picture-in-picture flag, priority and crosspoint routing for one port,
 * along with the allowed position and size ranges. Tables for position, size and the
 * picture-in-picture flag are indexed by output + portIndex, while priority and crosspoint tables
 * use portIndex alone. Helper methods in the partial class supply the no-signal image, its color,
 * the output port info and the window's inner details.
 */
using System.Linq;
using BRIVIRIO;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Creates design from ICP-V-Series
    /// </summary>
    partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {

        /// <summary>
        /// Creates a video window
        /// </summary>
        private VideoWindow CreateVideoWindow(int output, int windowNumber, dynamic imagePositionJson, dynamic imageSizeJson, dynamic pinpWindowDisplayJson, int portIndex, dynamic crosspointJson, dynamic noSignalImageJson, dynamic backgroundColorJson, string outputSettingsPort, SendingBitmapBodyGroup sendingBitmapRequests, dynamic outputSettingsPortJson, dynamic windowImagePositionJson, dynamic windowImageSizeJson, dynamic windowPriorityJson, dynamic windowBackgroundColorJson, dynamic overlayTextPositionJson, dynamic overlayTextSizeJson, dynamic borderSizeJson, dynamic borderColorJson, dynamic nameEditJson)
        {
            // Number[0] holds the horizontal values and Number[1] the vertical ones. Each Param
            // entry is addressed by output + portIndex, so output 4 with portIndex 1 reads entry
            // 5.
            int posHor = imagePositionJson.Number[0].Param[output + portIndex].Current;
            int posVer = imagePositionJson.Number[1].Param[output + portIndex].Current;
            int sizeHor = imageSizeJson.Number[0].Param[output + portIndex].Current;
            int sizeVer = imageSizeJson.Number[1].Param[output + portIndex].Current;

            // The flag is true only when Current equals exactly 1; any other value gives false.
            bool isPinpWindow = pinpWindowDisplayJson.Param[output + portIndex].Current == 1;
            // Priority and crosspoint tables are indexed by portIndex alone, so they are per port
            // rather than per output slot.
            int priority = windowPriorityJson.Number[portIndex].Param.Current;
            int input = crosspointJson.Output.Param_Video[portIndex].Current;
            // The audio crosspoint value of the same port is used as the sending port number.
            int sendingPortNumber = crosspointJson.Output.Param_Audio[portIndex].Current;

            // These three lookups are keyed by output and windowNumber rather than by portIndex.
            // The color lookup also receives sendingBitmapRequests.
            int noSignalImage = GetNoSignalImage(output, windowNumber, noSignalImageJson, outputSettingsPortJson);
            string noSignalImageColor = GetColorFromNoSignalImage(output, windowNumber, noSignalImageJson, backgroundColorJson, sendingBitmapRequests, outputSettingsPortJson);
            BRIVIRIOJsonPortInfomation outputSettingPortInfo = GetOutputSettingPortInfo(output, windowNumber, outputSettingsPortJson);

            // Min and Max come from the same Param entries as the current values, so each range
            // belongs to the position or size read above.
            var posHorMin = imagePositionJson.Number[0].Param[output + portIndex].Min;
            var posHorMax = imagePositionJson.Number[0].Param[output + portIndex].Max;
            var posVerMin = imagePositionJson.Number[1].Param[output + portIndex].Min;
            var posVerMax = imagePositionJson.Number[1].Param[output + portIndex].Max;
            var sizeHorMin = imageSizeJson.Number[0].Param[output + portIndex].Min;
            var sizeHorMax = imageSizeJson.Number[0].Param[output + portIndex].Max;
            var sizeVerMin = imageSizeJson.Number[1].Param[output + portIndex].Min;
            var sizeVerMax = imageSizeJson.Number[1].Param[output + portIndex].Max;

            // The eight limits are packed into an anonymous object typed as dynamic, so its member
            // names are what identify each limit.
            dynamic ranges = new
            {
                PosHorMin = posHorMin,
                PosHorMax = posHorMax,
                PosVerMin = posVerMin,
                PosVerMax = posVerMax,
                SizeHorMin = sizeHorMin,
                SizeHorMax = sizeHorMax,
                SizeVerMin = sizeVerMin,
                SizeVerMax = sizeVerMax
            };

            // Both the output and the port index are passed, so the inner details can be resolved
            // for the same window slot.
            var windowInnerInformations = GetVideoWindowInnerInformation(
                windowImagePositionJson,
                windowImageSizeJson,
                windowBackgroundColorJson,
                overlayTextPositionJson,
                overlayTextSizeJson,
                borderSizeJson,
                borderColorJson,
                crosspointJson,
                nameEditJson,
                portIndex,
                output);

            // Argument order must match the constructor: size comes before position, and the
            // literal false fills the slot after isPinpWindow.
            return new VideoWindow(output, windowNumber, sizeHor, sizeVer, posHor, posVer, isPinpWindow, false, priority, input, sendingPortNumber, noSignalImage, noSignalImageColor, portIndex, outputSettingPortInfo, ranges, windowInnerInformations);
        }

    }
}
