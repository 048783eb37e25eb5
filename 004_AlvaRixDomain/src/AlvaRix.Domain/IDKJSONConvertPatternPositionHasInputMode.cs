/*
 * Builds a conversion pattern that moves horizontal and vertical position values for each port
 * between a dynamic JSON document and BRIVIRIOPropertyAPIData records. Create wraps two lambdas.
 * One writes a property's current value into the JSON entry matched by command id, reading the
 * input mode at call time to choose percent or dot conversion. The other turns the JSON back into
 * one horizontal and one vertical record per port, taking dot positions from image display JSON
 * fetched at call time. Both directions use the same scale, and a stored integer divided by that
 * scale gives the displayed value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternPositionHasInputMode
    {
        public static IDKJSONConvertPattern Create(Func<int, ResolutionPixel> getResolutionFunc, Func<dynamic> getInputModeFunc, Func<dynamic> getImageDisp, int scale = 100)
        {
            // The input-mode JSON is fetched on every call rather than once in Create, so a mode
            // change between calls selects the other conversion branch.
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> currentValueToJSONMethod = (jsonData, portIndex, propertyData) =>
            {
                var inputMode = getInputModeFunc();
                return CurrenValueToJSON(jsonData, portIndex, propertyData, getResolutionFunc, inputMode, scale);
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> jsonToAPIDataMethod = (ports, jsonData) =>
            {
                var dispImage = getImageDisp();
                int n = jsonData.Number.Count;
                return GetBRIVIRIOPropertyAPIDataList(ports, jsonData, scale, dispImage).ToArray();
            };

            return new IDKJSONConvertPattern(currentValueToJSONMethod, jsonToAPIDataMethod, 0);
        }

        static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, Func<int, ResolutionPixel> getResolutionFunc, dynamic inputModeJson, int scale = 100)
        {
            DotValueConverter converter = new DotValueConverter(scale, getResolutionFunc);
            int inputMode = inputModeJson.Param[portIndex].Current;
            // Entry 0 of Number is treated as the horizontal position. Any property whose first
            // command id does not match it is written to entry 1 instead.
            bool isHPosition = jsonData.Number[0].Data.id == propertyData.Command_id[0];
            int numberIndex = isHPosition ? 0 : 1;
            var target = jsonData.Number[numberIndex].Param[portIndex];

            // Mode 0 writes the percent value from CurrentValue[0]. Every other mode parses
            // CurrentValue[1] as an integer dot count, which throws if the text is not an integer.
            // It then converts that count using the port index and a flag set for the vertical
            // entry.
            if (inputMode == 0)
            {
                var value = converter.PercentValueToJsonValue(propertyData.CurrentValue[0]);
                target.Current = value;
            }
            else
            {
                var intValue = int.Parse(propertyData.CurrentValue[1]);
                var newValue = converter.DotValueToJsonValue(intValue, portIndex, !isHPosition);
                target.Current = newValue;
            }

            // The same jsonData object is changed in place and returned.
            return jsonData;
        }

        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, int scale = 100)
        {
            List<BRIVIRIOPropertyAPIData> propertyList = new List<BRIVIRIOPropertyAPIData>();
            int count = ports.Length;
            int jsonLength = jsonData.Number.Count;

            // Yields one record per port per Number entry, ordered by port first, each keyed by
            // that entry's Data.id.
            for (int i = 0; i <= count - 1; i++)
            {
                string port = ports[i];
                for (int j = 0; j <= jsonLength - 1; j++)
                {
                    // Current is parsed as an integer, then divided by scale and formatted with
                    // "F". With scale 100, a Current of 1250 becomes "12.50".
                    double valueFloat = (int)int.Parse(jsonData.Number[j].Param[i].Current.ToString());
                    double scaleDouble = scale;
                    string value = (valueFloat / scaleDouble / 1.0).ToString("F");

                    string position = jsonData.Number[j].Data.id;

                    propertyList.Add(new BRIVIRIOPropertyAPIData(position, value, port, false));
                }
            }

            return propertyList.ToArray();
        }

        static List<BRIVIRIOPropertyAPIData> GetBRIVIRIOPropertyAPIDataList(string[] ports, dynamic jsonData, int scale, dynamic imageDispJson)
        {
            List<BRIVIRIOPropertyAPIData> propertyList = new List<BRIVIRIOPropertyAPIData>();
            // Adds two records per port, horizontal then vertical, so two ports give four entries
            // in H, V, H, V order.
            for (int i = 0; i <= ports.Length - 1; i++)
            {
                string port = ports[i];
                propertyList.Add(GetBRIVIRIOPropertyAPIDataHPosition(jsonData, scale, imageDispJson, port, i));
                propertyList.Add(GetBRIVIRIOPropertyAPIDataVPosition(jsonData, scale, imageDispJson, port, i));
            }

            return propertyList;
        }
        private static BRIVIRIOPropertyAPIData GetBRIVIRIOPropertyAPIDataHPosition(dynamic jsonData, int scale, dynamic imageDispJson, string port, int portIndex)
        {
            double valueFloat = (int)int.Parse(jsonData.Number[0].Param[portIndex].Current.ToString());
            double scaleDouble = scale;
            string value = (valueFloat / scaleDouble / 1.0).ToString("F");
            // Each record pairs the scaled value under Data.id with the image display's dot
            // position under Data.id followed by "_dot". The horizontal record uses index 0 of
            // both the Number list and the display position.
            string position = imageDispJson.Position.Param[portIndex].Current[0];
            string position1 = jsonData.Number[0].Data.id;
            string position2 = string.Join("_", position1, "dot");
            string[] propertyValue = { position1, position2 };
            string[] value2 = { value, position };
            return new BRIVIRIOPropertyAPIData(propertyValue, value2, port, false);
        }
        private static BRIVIRIOPropertyAPIData GetBRIVIRIOPropertyAPIDataVPosition(dynamic jsonData, int scale, dynamic imageDispJson, string port, int portIndex)
        {
            // Mirrors the horizontal builder, using index 1 of Number and of the display position.
            double valueFloat = (int)int.Parse(jsonData.Number[1].Param[portIndex].Current.ToString());
            double scaleDouble = scale;
            string value = (valueFloat / scaleDouble / 1.0).ToString("F");
            string position = imageDispJson.Position.Param[portIndex].Current[1];
            string position1 = jsonData.Number[1].Data.id;
            string position2 = string.Join("_", position1, "dot");
            string[] propertyValue = { position1, position2 };
            string[] value2 = { value, position };
            return new BRIVIRIOPropertyAPIData(propertyValue, value2, port, false);
        }
    }
}
