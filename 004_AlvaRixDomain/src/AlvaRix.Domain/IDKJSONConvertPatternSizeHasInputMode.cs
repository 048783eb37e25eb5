/*
 * Builds a JSON conversion pattern whose setter writes size values into the JSON and whose getter
 * reads them back as property data. Each delegate fetches its mode JSON anew on every call: input
 * mode when setting, display mode when getting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternSizeHasInputMode
    {
        public static IDKJSONConvertPattern Create(Func<int, ResolutionPixel> getResolutionFunc, Func<object> getInputModeFunc, Func<object> getImageDisp, int scale = 100)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> setPropertyFunc = (jsonData, portIndex, propertyData) =>
            {
                //入力方式倍率
                dynamic inputModeJson = getInputModeFunc();
                // jsonData is edited in place, and that same object is returned.
                SetSize(jsonData, portIndex, propertyData, scale, getResolutionFunc, inputModeJson);
                return jsonData;
            };
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFunc = (ports, jsonData) =>
            {
                //表示モード
                dynamic imageDispJson = getImageDisp();
                int length = ports.Length;
                int numberCount = jsonData.Number.Count;

                return ((List<BRIVIRIOPropertyAPIData>)GetBRIVIRIOPropertyAPIDataList(ports, jsonData, scale, imageDispJson)).ToArray();
            };
            IDKJSONConvertPattern result = new IDKJSONConvertPattern(setPropertyFunc, getPropertyFunc, 0);
            return result;
        }

        private static void SetSize(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, int scale, Func<int, ResolutionPixel> getResolutionFunc, dynamic inputModeJson)
        {
            //サイズ編集
            int refNo = 0;
            // refNo comes only from SetSizeHOrV and is passed unchanged to SetLink.
            SetSizeHOrV(jsonData, portIndex, propertyData, scale, getResolutionFunc, inputModeJson, out refNo);

            //---2.リンク部サイズ修正
            if (propertyData.Command_id.Length < 3) return;
            // The length check just above makes index 2 safe; the link size changes only when the
            // link id matches the third command id.
            if (jsonData.Link.Data.id == propertyData.Command_id[2])
            {
                SetLink(jsonData, portIndex, propertyData, scale, refNo);
            }
        }
    }
}
