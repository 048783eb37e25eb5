/*
 * Builds the description of one video window by reading the same slot, index output + portIndex,
 * out of several dynamic parameter objects and packing the current values, colours and min/max
 * limits into nested anonymous objects. The one exception is the name, which is looked up through
 * the crosspoint's current value instead. Every member access is bound at run time, so a missing
 * member or an index past the end of a Param list fails only when the method runs.
 */
namespace AlvaRix.Domain
{
    internal partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        /// <summary>
        /// 取得視訊視窗資訊內容(內部使用)
        /// </summary>
        /// <param name="windowImagePositionJson">視窗影像位置</param>
        /// <param name="windowImageSizeJson">視窗影像解析度</param>
        /// <param name="windowBackgroundColorJson">視窗背景顏色</param>
        /// <param name="overlayTextPositionJson">疊加文字位置</param>
        /// <param name="overlayTextSizeJson">疊加文字解析度</param>
        /// <param name="boarderSizeJson">視窗邊框數值</param>
        /// <param name="borderColorJson">視窗邊框顏色</param>
        /// <param name="crosspointJson">切換矩陣與螢幕訊號關聯</param>
        /// <param name="nameEditJson">名稱位置</param>
        /// <param name="portIndex">輸出介面連接埠</param>
        /// <param name="output">螢幕輸出數量</param>
        /// <returns>視訊視窗資訊實例</returns>
        private object GetVideoWindowInnerInformation(dynamic windowImagePositionJson, dynamic windowImageSizeJson, dynamic windowBackgroundColorJson, dynamic overlayTextPositionJson, dynamic overlayTextSizeJson, dynamic boarderSizeJson, dynamic borderColorJson, dynamic crosspointJson, dynamic nameEditJson, int portIndex, int output)
        {
            // The crosspoint entry for portIndex gives the index used only for nameEditJson, so
            // the name can come from a different slot than everything else; e.g. output 4 and
            // portIndex 1 read Param[5] elsewhere, but the name reads Param[currentOutput].
            int currentOutput = crosspointJson.Output.Param_Video[portIndex].Current;

            // Number[0] holds the horizontal axis (X or width) and Number[1] the vertical one (Y
            // or height), and the Min and Max limits come from the same slot as the current values
            // below, so callers can check the window against its allowed bounds.
            var range = new
            {
                MinX = windowImagePositionJson.Number[0].Param[output + portIndex].Min,
                MaxX = windowImagePositionJson.Number[0].Param[output + portIndex].Max,
                MinY = windowImagePositionJson.Number[1].Param[output + portIndex].Min,
                MaxY = windowImagePositionJson.Number[1].Param[output + portIndex].Max,

                MinWidth = windowImageSizeJson.Number[0].Param[output + portIndex].Min,
                MaxWidth = windowImageSizeJson.Number[0].Param[output + portIndex].Max,
                MinHeight = windowImageSizeJson.Number[1].Param[output + portIndex].Min,
                MaxHeight = windowImageSizeJson.Number[1].Param[output + portIndex].Max
            };

            // Background colour reads four channels including alpha while border colour reads only
            // three, the border width uses just Number[0], and Link is taken from the size object
            // rather than the position one.
            return new
            {
                PositionX = windowImagePositionJson.Number[0].Param[output + portIndex].Current,
                PositionY = windowImagePositionJson.Number[1].Param[output + portIndex].Current,

                SizeWidth = windowImageSizeJson.Number[0].Param[output + portIndex].Current,
                SizeHeight = windowImageSizeJson.Number[1].Param[output + portIndex].Current,

                Link = windowImageSizeJson.Link.Param[output + portIndex].Current,

                BackgroundColor = new
                {
                    R = windowBackgroundColorJson.Number[0].Param[output + portIndex].Current,
                    G = windowBackgroundColorJson.Number[1].Param[output + portIndex].Current,
                    B = windowBackgroundColorJson.Number[2].Param[output + portIndex].Current,
                    Alpha = windowBackgroundColorJson.Number[3].Param[output + portIndex].Current
                },

                OverlayTextPosition = overlayTextPositionJson.Param[output + portIndex].Current,
                OverlayTextSize = overlayTextSizeJson.Param[output + portIndex].Current,

                Border = boarderSizeJson.Number[0].Param[output + portIndex].Current,

                BorderColor = new
                {
                    R = borderColorJson.Number[0].Param[output + portIndex].Current,
                    G = borderColorJson.Number[1].Param[output + portIndex].Current,
                    B = borderColorJson.Number[2].Param[output + portIndex].Current
                },
                NameEdit = nameEditJson.Param[currentOutput].Current,
                Range = range
            };
        }
    }
}
