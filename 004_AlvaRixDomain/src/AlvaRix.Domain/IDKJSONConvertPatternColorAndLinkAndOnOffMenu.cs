/*
 * Converts between a dynamic JSON document and property API records for a setting made of a
 * selectable number, extra numeric colour values and a link on/off switch. Create wires the two
 * private converters into an IDKJSONConvertPattern. CurrenValueToJSON applies one incoming
 * property value to the document for a given port, and JsonToAPIData turns the document back into
 * records for each port. Both rely on the same layout: Number[0] holds a list of options in Data,
 * later Number entries each hold one Data object, Link holds the switch, and each Param array is
 * indexed by port position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternColorAndLinkAndOnOffMenu
    {
        /// <summary>
        /// unUsedPorts is captured by the reverse converter, so those ports produce no records.
        /// </summary>
        public static IDKJSONConvertPattern Create(int portTypeIndex = 0, params string[] unUsedPorts)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> toJson = (jsonData, portIndex, propertyData) => CurrenValueToJSON(jsonData, portIndex, propertyData);
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> toPDataAPI = (ports, jsonData) => JsonToAPIData(ports, jsonData, unUsedPorts);
            return new IDKJSONConvertPattern(toJson, toPDataAPI, 0);
        }

        /// <summary>
        /// Returns the same document it was given, modified in place. A value matching Number[0]
        /// only replaces that port's selection. A match in a later Number entry records the
        /// difference from its old value, so that when the link is switched on in the same call,
        /// the other later entries shift by that difference.
        /// </summary>
        private static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
        {
            // どのプロパティから探すかJSONから探す（番号、カラー、リンク用）
            int findIndex = GetIndexOfNumber(jsonData, propertyData);
            int changeIndex = 0;
            // 番号の変更
            if(findIndex == 0)
            {
                int changeValue = int.Parse(propertyData.CurrentValue[0]);
                jsonData.Number[0].Param[portIndex].Current = changeValue;

                return jsonData;
            }
            else if (findIndex >= 1)
            {
                int number = int.Parse(propertyData.CurrentValue[0]);

                // Example: an old value of 100 and a new value of 130 give a difference of 30. If
                // no entry matched, the difference stays 0 and the linked entries are left
                // unchanged.
                changeIndex = number - (int)jsonData.Number[findIndex].Param[portIndex].Current;

                jsonData.Number[findIndex].Param[portIndex].Current = number;
            }

            // 値とプログラムする値が増えた時はここを変更する
            if(propertyData.Command_id.Length < 2)
            {
                // Without a second command id there is no link value to apply.
                return jsonData;
            }

            // どのプロパティから探すかJSONから探す（リンクとオンオフの変更用）
            if (jsonData.Link.Data.id == propertyData.Command_id[1])
            {
                // The second value is the link state, and only 1 triggers the shift below.
                int ChangeData = int.Parse(propertyData.CurrentValue[1]);
                jsonData.Link.Param[portIndex].Current = ChangeData;
                if (ChangeData == 1)
                {
                    int.Parse(propertyData.CurrentValue[0]);

                    // リンクが変わったらポートのカラーも連動させる
                    //ポートの数
                    int num = jsonData.Number.Count;
                    // Index 0 and the entry that was just set are skipped. Results wrap by 255:
                    // 250 plus 30 becomes 280 and then 25, and 10 minus 30 becomes -20 and then
                    // 235.
                    for (int ChangeIndex = 1; ChangeIndex <= num - 1; ChangeIndex++)
                    {
                        if (findIndex != ChangeIndex)
                        {
                            int changeColor = (int)jsonData.Number[ChangeIndex].Param[portIndex].Current + changeIndex;
                            if (changeColor > 255)
                            {
                                changeColor = changeColor - 255;
                            }
                            else if (changeColor < 0)
                            {
                                changeColor = changeColor + 255;
                            }

                            jsonData.Number[ChangeIndex].Param[portIndex].Current = changeColor;
                        }
                    }
                }
            }

            return jsonData;
        }

        /// <summary>
        /// Emits records for each listed port in order: first the selected option of Number[0],
        /// then one record for each later Number entry paired with the link id and a data value of
        /// "0", then, only when the link value is "1", the selection again paired with the link id
        /// and "1". Param entries are read by the port's position in ports, so ports must follow
        /// that order, and skipped ports still keep their position.
        /// </summary>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, params string[] unUsedPorts)
        {
            List<BRIVIRIOPropertyAPIData> propertyData = new List<BRIVIRIOPropertyAPIData>();

            string id = jsonData.Link.Data.id;

            for (int portsIndex = 0; portsIndex <= ports.Length - 1; portsIndex++)
            {
                string port = ports[portsIndex];

                if (!unUsedPorts.Contains(port))
                {
                    string linkCurrent = jsonData.Link.Param[portsIndex].Current;
                    string Current = jsonData.Number[0].Param[portsIndex].Current;

                    int number = int.Parse(Current);

                    string[] command_id = new string[1];
                    // The selection value doubles as the index into the Number[0] option list, so
                    // it must fall within that list's range.
                    command_id[0] = jsonData.Number[0].Data[number].id;
                    string[] command_data = new string[] { Current };
                    BRIVIRIOPropertyAPIData data = new BRIVIRIOPropertyAPIData(command_id, command_data, port, false);

                    propertyData.Add(data);
                    // 繋がってるポートの数だけ数値を入れる
                    int count = jsonData.Number.Count;
                    for (int i = 1; i <= count - 1; i++)
                    {
                        dynamic numberData = jsonData.Number[i];

                        // color
                        string Number = numberData.Param[portsIndex].Current;
                        string[] a = new string[2];
                        a[0] = numberData.Data.id;
                        a[1] = id;

                        BRIVIRIOPropertyAPIData data1 = new BRIVIRIOPropertyAPIData(a, new string[] { Number, "0" }, port, false);
                        propertyData.Add(data1);
                    }

                    // ここをjson側で値と連動してプログラムする値を増やす
                    if (linkCurrent == "1")
                    {
                        int baseIndex = 0;
                        dynamic baseData = jsonData.Number[baseIndex];
                        string baseCurrent = baseData.Param[portsIndex].Current;

                        string[] command_id1 = new string[2];
                        command_id1[0] = baseData.Data[int.Parse(baseCurrent)].id;
                        command_id1[1] = id;
                        string[] command_data1 = new string[] { baseCurrent, linkCurrent };
                        BRIVIRIOPropertyAPIData data2 = new BRIVIRIOPropertyAPIData(command_id1, command_data1, port, false);

                        propertyData.Add(data2);
                    }
                }
            }

            return propertyData.ToArray();
        }

        /// <summary>
        /// Returns 0 when the first command id matches any option of Number[0], that is, when
        /// ForIndex gives a non-negative index. Otherwise it returns the position of the first
        /// later entry whose single Data id matches, or -1 when none does.
        /// </summary>
        private static int GetIndexOfNumber(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData)
        {
            Func<dynamic, bool> isMatch = (data) => data.id == propertyData.Command_id[0];
            int foundIndex = DynamicHelper.ForIndex(jsonData.Number[0].Data, isMatch);

            if (foundIndex >= 0)
            {
                return 0;
            }

            for(int ino = 1; ino <= jsonData.Number.Count - 1; ino++)
            {
                if (jsonData.Number[ino].Data.id == propertyData.Command_id[0])
                {
                    return ino;
                }
            }

            return -1;
        }
    }
}
