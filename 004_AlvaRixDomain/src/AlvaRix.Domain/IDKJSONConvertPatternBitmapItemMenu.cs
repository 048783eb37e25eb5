/*
 * Builds a conversion pattern from two delegates over dynamic JSON: one flattens each port's
 * Current slots into property records, and one writes a value derived from Data back into a port's
 * slot.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class IDKJSONConvertPatternBitmapItemMenu
    {
        public static IDKJSONConvertPattern Create()
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> reconstructFunc = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> match = data => data.id == propertyData.Command_id[1];

                // The predicate compares each Data entry's id with Command_id[1], and the helper's
                // result is what gets stored.
                int count = DynamicHelper.ForIndex(jsonData.Data, match);

                // CurrentValue[0] must parse as an integer slot index, or int.Parse throws.
                jsonData.Param[portIndex].Current[int.Parse(propertyData.CurrentValue[0])] = count;

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> pickupFunc = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> result = new();

                for (int i = 0; i < ports.Length; i++)
                {
                    // The slot count comes from port 0's Current and is reused for every port, so
                    // the result holds ports.Length times that many records.
                    int iLength = jsonData.Param[0].Current.Count;

                    for (int j = 0; j < iLength; j++)
                    {
                        string data = jsonData.Param[i].Current[j];
                        // For j = 0 and a stored value of "3", the label is
                        // BACKGROUND_COLOR_BITMAP1 paired with Data[3].id, and Command_id becomes
                        // ["0", "3"].
                        string[] currentValue = new string[]
                        {
                            "BACKGROUND_COLOR_BITMAP" + (j+1).ToString(),
                            jsonData.Data[int.Parse(data)].id
                        };
                        string[] command_id = new[]
                        {
                            j.ToString(),
                            data
                        };
                        string port = ports[i];
                        BRIVIRIOPropertyAPIData item = new BRIVIRIOPropertyAPIData(currentValue, command_id, port);
                        result.Add(item);
                    }
                }

                return result.ToArray();
            };

            return new IDKJSONConvertPattern(reconstructFunc, pickupFunc);
        }
    }
}
