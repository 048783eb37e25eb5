/*
 * Converts a port setting made of a pattern menu and a value menu between a dynamic JSON object
 * and device property data. The set side updates one of the two menus per call; the get side
 * reports both for each used port.
 */
namespace AlvaRix.Domain
{
    using AlvaRix.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    internal class IDKJSONConvertPatternItemMenuOrValueMenu
    {
        public static IDKJSONConvertPattern Create(string patternMenu, string valueMenu, params string[] unUsedPort)
        {
            // patternMenuのパターン、またはvalueMenuの値のどちらかを扱うパターン
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> jsonSetMethod1 = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> predicate = data => data.id == propertyData.Command_id[0];
                int patternIndex = DynamicHelper.ForIndex(jsonData[patternMenu].Data, predicate);
                // A command ID found in the pattern menu's Data stores its index; otherwise, if it
                // equals the value menu's single Data ID, the parsed current value is stored; any
                // other ID leaves the JSON unchanged.
                if (0 <= patternIndex)
                {
                    jsonData[patternMenu].Param[portIndex].Current = patternIndex;
                }
                else if (jsonData[valueMenu].Data.id == propertyData.Command_id[0])
                {
                    jsonData[valueMenu].Param[portIndex].Current = int.Parse(propertyData.CurrentValue[0]);
                }

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> jsonGetMethod1 = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> results = new List<BRIVIRIOPropertyAPIData>();

                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    string portNumber = ports[i];
                    // Skipped ports keep their position, so Param is read by index in the ports
                    // array: ports [1, 2, 3] with port 2 unused read Param[0] and Param[2] and
                    // give four entries.
                    if (!unUsedPort.Contains(portNumber))
                    {
                        int patternMenuCurrent = jsonData[patternMenu].Param[i].Current;
                        string patternMenuName = jsonData[patternMenu].Data[patternMenuCurrent].id;
                        results.Add(new BRIVIRIOPropertyAPIData(patternMenuName, patternMenuCurrent.ToString(), portNumber, false));

                        int valueMenuCurrent = jsonData[valueMenu].Param[i].Current;
                        string valueMenuName = jsonData[valueMenu].Data.id;
                        results.Add(new BRIVIRIOPropertyAPIData(valueMenuName, valueMenuCurrent.ToString(), portNumber, false));
                    }
                }

                return results.ToArray();
            };

            return new IDKJSONConvertPattern(
                jsonSetMethod1,
                jsonGetMethod1,
                0
                );
        }
    }
}
