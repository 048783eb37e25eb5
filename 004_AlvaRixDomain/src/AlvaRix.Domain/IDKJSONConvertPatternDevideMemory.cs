/*
 * Builds a pattern from two converters: forJson stores in Param.Current the position of the Data
 * entry whose id equals the property's first command id, and forProperty reads that position back,
 * so it depends on forJson having run on the same json.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternDevideMemory
    {
        public static IDKJSONConvertPattern Create()
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> forJson = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> matchesId = data => data.id == propertyData.Command_id[0];
                int start_idx = DynamicHelper.ForIndex(jsonData.Data, matchesId);
                jsonData.Param.Current = start_idx;
                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> forProperty = (ports, json) =>
            {
                var list = new List<BRIVIRIOPropertyAPIData>();
                for (int counter = ports.Length, i = 0; i <= counter - 1; i++)
                {
                    var port = ports[i];
                    string[] sortingmode = new string[] { "1", "1" };
                    string[] command = new string[2];
                    // Current goes through ToString and int.Parse, so a stored 2 reads Data[2].id
                    // whether it was kept as a number or as text.
                    command[0] = json.Data[int.Parse(json.Param.Current.ToString())].id;
                    // Every port gets the same command pair and the fixed sorting mode.
                    command[1] = json.Button.id;
                    list.Add(new BRIVIRIOPropertyAPIData(command, sortingmode, port, false));
                }
                return list.ToArray();
            };

            return new IDKJSONConvertPattern(forJson, forProperty, 0);
        }
    }
}
