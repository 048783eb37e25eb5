
/*
 * Turns one port's entries from the device's dynamic JSON settings into a VideoWindow. The current
 * values of every setting are read at the same portIndex, along with the allowed Min and Max of
 * position and size. The no-signal image, its color and the output-setting port info come from
 * helper methods in this class.
 */
using AlvaRix.Utilities;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {

        /// <summary>
        /// Every dynamic JSON argument must hold a Param entry at portIndex, or the lookups fail at
        /// run time.
        /// </summary>
        private VideoWindow CreateVideoWindow(int output, int windowNumber, dynamic imagePositionJson, dynamic imageSizeJson, dynamic pinpWindowDisplayJson, int portIndex, dynamic crosspointJson, dynamic noSignalImageJson, dynamic backgroundColorJson, string outputSettingsPort, SendingBitmapBodyGroup sendingBitmapRequests, dynamic outputSettingsPortJson)
        {
            // Number[0] holds the X axis and Number[1] holds the Y axis, in both the position and
            // the size JSON.
            int positionX = imagePositionJson.Number[0].Param[portIndex].Current;
            int positionY = imagePositionJson.Number[1].Param[portIndex].Current;
            int sizeWidth = imageSizeJson.Number[0].Param[portIndex].Current;
            int sizeHeight = imageSizeJson.Number[1].Param[portIndex].Current;
            // Only a value of exactly 1 turns the window on; 0 or any other number gives false.
            bool pinpWindow = pinpWindowDisplayJson.Param[portIndex].Current == 1;
            // Even ports get 2 and odd ports get 1, so portIndex 4 gives 2 and portIndex 3 gives
            // 1.
            var originId = portIndex % 2 == 0 ? 2 : 1;
            int viewWindowId = crosspointJson.Output.Param_Video[portIndex].Current;
            int audioWindowId = crosspointJson.Output.Param_Audio[portIndex].Current;

            int noSignalImage = GetNoSignalImage(output, windowNumber, noSignalImageJson, outputSettingsPortJson);

            string noSignalColor = GetColorFromNoSignalImage(output, windowNumber, noSignalImageJson, backgroundColorJson, sendingBitmapRequests, outputSettingsPortJson);

            BRIVIRIOJsonPortInfomation outputSettingPortInfo = GetOutputSettingPortInfo(output, windowNumber, outputSettingsPortJson);

            var minX = imagePositionJson.Number[0].Param[portIndex].Min;
            var maxX = imagePositionJson.Number[0].Param[portIndex].Max;

            var minY = imagePositionJson.Number[1].Param[portIndex].Min;
            var maxY = imagePositionJson.Number[1].Param[portIndex].Max;

            var minWidth = imageSizeJson.Number[0].Param[portIndex].Min;
            var maxWidth = imageSizeJson.Number[0].Param[portIndex].Max;

            var minHeight = imageSizeJson.Number[1].Param[portIndex].Min;
            var maxHeight = imageSizeJson.Number[1].Param[portIndex].Max;

            // The limits are packed into an anonymous object, so whatever reads them must use
            // these same property names.
            dynamic limits = new { minX, maxX, minY, maxY, minWidth, maxWidth, minHeight, maxHeight };

            return new VideoWindow(
                output,
                windowNumber,
                sizeWidth,
                sizeHeight,
                positionX,
                positionY,
                pinpWindow,
                false,
                originId,
                viewWindowId,
                audioWindowId,
                noSignalImage,
                noSignalColor,
                portIndex,
                outputSettingPortInfo,
                limits
            );
        }
    }

}
