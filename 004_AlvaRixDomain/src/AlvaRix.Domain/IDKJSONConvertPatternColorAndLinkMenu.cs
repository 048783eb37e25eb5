/*
 * Builds a convert pattern whose two delegates move values between a dynamic JSON menu and
 * BRIVIRIOPropertyAPIData records. The first delegate writes a property's current values into a
 * matching pattern entry and into the value menu. When the value menu is set to 1, it also shifts
 * every other pattern entry on that port by the same delta. The second delegate flattens the Link
 * and Number sections into one record per entry and port, plus one extra record for each port
 * whose link value is "1". The menu names and unused ports are captured by the closures when
 * Create runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternColorAndLinkMenu
    {
        /// <summary>
        /// Ports listed in unUsedPorts are skipped only when converting JSON to API data;
        /// portTypeIndex is passed through unchanged.
        /// </summary>
        public static IDKJSONConvertPattern Create(string patternMenu, string valueMenu, int portTypeIndex = 0, params string[] unUsedPorts)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, object> jsonToValue = (jsonData, portIndex, propertyData) =>
            {
                return CurrenValueToJSON(jsonData, portIndex, propertyData, patternMenu, valueMenu);
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> jsonConvertPattern = (ports, jsonData) =>
            {
                return JsonToAPIData(ports, jsonData, unUsedPorts);
            };

            return new IDKJSONConvertPattern(jsonToValue, jsonConvertPattern, portTypeIndex);
        }

        private static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, string patternMenu, string valueMenu)
        {
            Func<dynamic, bool> isTarget = data => data.Data.id == propertyData.Command_id[0];
            // The index is negative when no pattern entry matches Command_id[0]; the delta i then
            // stays 0, so no entry is changed.
            int index = DynamicHelper.ForIndex(jsonData[patternMenu], isTarget);
            int i = 0;
            if (0 <= index)
            {
                int subValue = int.Parse(propertyData.CurrentValue[0]);
                // The delta is the new value minus the stored one: stored 100 and new 130 gives i
                // = 30, which is later added to the other entries.
                i = subValue - (int)jsonData[patternMenu][index].Param[portIndex].Current;
                jsonData[patternMenu][index].Param[portIndex].Current = subValue;
            }

            // With a single command id there is no value-menu id to compare, so only the pattern
            // entry is updated.
            if (propertyData.Command_id.Length < 2)
            {
                return jsonData;
            }

            if (jsonData[valueMenu].Data.id == propertyData.Command_id[1])
            {
                int subValue = int.Parse(propertyData.CurrentValue[1]);
                jsonData[valueMenu].Param[portIndex].Current = subValue;
                // A value of 1 links the entries, so every pattern entry except the one just set
                // moves by the same delta i on this port.
                if (subValue == 1)
                {
                    int.Parse(propertyData.CurrentValue[0]);
                    //특정 인덱스의 파라메터를 붙임
                    int jsonDataCount = jsonData[patternMenu].Count;
                    for (int j = 0; j <= jsonDataCount - 1; j++)
                    {
                        if (index != j)
                        {
                            int colorValue = (int)jsonData[patternMenu][j].Param[portIndex].Current + i;
                            int value = colorValue;
                            // Results outside 0..255 wrap by 255: 250 + 10 = 260 becomes 5, and 3
                            // - 10 = -7 becomes 248.
                            if (255 < colorValue)
                            {
                                value = colorValue - 255;
                            }
                            else if (colorValue < 0)
                            {
                                value = colorValue + 255;
                            }
                            jsonData[patternMenu][j].Param[portIndex].Current = value;
                        }
                    }
                }
            }

            return jsonData;
        }

        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, params string[] unUsedPorts)
        {
            //특정 커멘드 데이터 파싱
            List<BRIVIRIOPropertyAPIData> result = new List<BRIVIRIOPropertyAPIData>();
            // Reads the fixed Link and Number sections rather than the menu names given to Create;
            // every record carries the Link id as its second command id.
            string idKey = jsonData.Link.Data.id;
            for (int i = 0; i <= ports.Length - 1; i++)
            {
                if (unUsedPorts.Contains(ports[i]) == false)
                {
                    // Param[i] is read by the port's position in ports, so the ports array and the
                    // Param arrays must line up, including skipped ports.
                    string linkValue = jsonData.Link.Param[i].Current;
                    foreach (var jsonColorValue in jsonData.Number)
                    {
                        string value = jsonColorValue.Param[i].Current;
                        string[] command_id_1 = new string[2];
                        command_id_1[0] = jsonColorValue.Data.id;
                        command_id_1[1] = idKey;
                        string[] command_id = command_id_1;
                        // These per-entry records always carry "0" as their second value, one for
                        // each Number entry.
                        string[] current_value = new string[] { value, "0" };
                        BRIVIRIOPropertyAPIData config = new BRIVIRIOPropertyAPIData(command_id, current_value, ports[i], false);
                        result.Add(config);
                    }

                    // When linked, one extra record for the first Number entry carries "1". It is
                    // appended after that port's per-entry records.
                    if (linkValue == "1")
                    {
                        dynamic firstColorValue = jsonData.Number[0];
                        string subValue = firstColorValue.Param[i].Current;
                        string[] command_id_1 = new string[2];
                        command_id_1[0] = firstColorValue.Data.id;
                        command_id_1[1] = idKey;
                        string[] command_id = command_id_1;
                        string[] current_value = new string[] { subValue, linkValue };
                        BRIVIRIOPropertyAPIData linkSet = new BRIVIRIOPropertyAPIData(command_id, current_value, ports[i], false);
                        result.Add(linkSet);
                    }
                }
            }
            return result.ToArray();
        }
    }
}
