/*
 * Builds IDKJSONConvertPattern objects that translate between property records of two items and a
 * dynamic JSON tree holding a pattern menu and a value menu. Each factory pairs a set lambda,
 * which writes one port's selections into the tree, with a get lambda, which reads every port back
 * as a record. Item 0 of a record is the pattern (an entry of the pattern menu's Data list, chosen
 * by index) and item 1 is the value (an integer stored in the value menu's Current). Both lambdas
 * capture the menu keys given to the factory.
 */
namespace AlvaRix.Domain
{
    using AlvaRix.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    internal class IDKJSONConvertPatternItemMenuAndValueMenu
    {
        public static IDKJSONConvertPattern Create(string patternMenu, string valueMenu)
        {
            // patternMenuで選択中のパターン、valueMenuで値を扱うパターン
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> jsonSetMethod1 = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> predicate = data => data.id == propertyData.Command_id[0];
                int patternIndex = DynamicHelper.ForIndex(jsonData[patternMenu].Data, predicate);
                // A negative index, meaning no Data entry's id matched Command_id[0], leaves the
                // port's selected pattern as it was.
                if (0 <= patternIndex)
                {
                    jsonData[patternMenu].Param[portIndex].Current = patternIndex;
                }
                // value
                if (jsonData[valueMenu].Data.id == propertyData.Command_id[1])
                {
                    // int.Parse throws if CurrentValue[1] is not an integer; it is reached only
                    // when the value menu's id matches Command_id[1].
                    jsonData[valueMenu].Param[portIndex].Current = int.Parse(propertyData.CurrentValue[1]);
                }

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> jsonGetMethod1 = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> results = new List<BRIVIRIOPropertyAPIData>();

                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    string portNumber = ports[i];

                    // Param is indexed by the loop position, not by the port string, so ports must
                    // follow the order of the Param entries.
                    int patternMenuCurrent = jsonData[patternMenu].Param[i].Current;
                    // Current is used as an index into Data, so it must lie within Data's bounds;
                    // for example, Current 2 yields the third entry's id.
                    string patternMenuName = jsonData[patternMenu].Data[patternMenuCurrent].id;

                    int valueMenuCurrent = jsonData[valueMenu].Param[i].Current;
                    string valueMenuName = jsonData[valueMenu].Data.id;

                    var resultItems = new string[] { patternMenuName, valueMenuName };
                    // The pattern is reported by its index, so Current 2 becomes "2" next to that
                    // entry's id.
                    var resultValues = new string[] { patternMenuCurrent.ToString(), valueMenuCurrent.ToString() };
                    results.Add(new BRIVIRIOPropertyAPIData(resultItems, resultValues, portNumber, false));
                }

                return results.ToArray();
            };

            return new IDKJSONConvertPattern(
                jsonSetMethod1,
                jsonGetMethod1,
                0
                );
        }
        /// <summary>
        /// Same as Create, except the get lambda leaves out the ports named in unUsedPort; the set
        /// lambda is unchanged.
        /// </summary>
        public static IDKJSONConvertPattern CreateOfSpecifyUnusedPort(string patternMenu, string valueMenu, params string[] unUsedPort)
        {
            // patternMenuで選択中のパターン、valueMenuで値を扱うパターン
            // unUsedPortで指定したポートは取得対象外
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> jsonSetMethod1 = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> predicate = data => data.id == propertyData.Command_id[0];
                int patternIndex = DynamicHelper.ForIndex(jsonData[patternMenu].Data, predicate);
                if (0 <= patternIndex)
                {
                    jsonData[patternMenu].Param[portIndex].Current = patternIndex;
                }
                // value
                if (jsonData[valueMenu].Data.id == propertyData.Command_id[1])
                {
                    jsonData[valueMenu].Param[portIndex].Current = int.Parse(propertyData.CurrentValue[1]);
                }

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> jsonGetMethod1 = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> results = new List<BRIVIRIOPropertyAPIData>();

                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    string portNumber = ports[i];
                    // Skipping a port does not shift i, so for ports "1","2","3" with "2" unused,
                    // Param[0] and Param[2] are read and two records are returned.
                    if (!unUsedPort.Contains(portNumber))
                    {
                        int patternMenuCurrent = jsonData[patternMenu].Param[i].Current;
                        string patternMenuName = jsonData[patternMenu].Data[patternMenuCurrent].id;

                        int valueMenuCurrent = jsonData[valueMenu].Param[i].Current;
                        string valueMenuName = jsonData[valueMenu].Data.id;

                        var resultItems = new string[] { patternMenuName, valueMenuName };
                        var resultValues = new string[] { patternMenuCurrent.ToString(), valueMenuCurrent.ToString() };
                        results.Add(new BRIVIRIOPropertyAPIData(resultItems, resultValues, portNumber, false));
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
