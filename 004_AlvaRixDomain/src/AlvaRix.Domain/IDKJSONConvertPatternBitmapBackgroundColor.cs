/*
 * Converts bitmap background colours in both directions between a dynamic JSON structure and flat
 * property records. The JSON has a Number list of groups, and each group has per-port Current
 * arrays of four channel values; a Link entry holds a per-port link flag. JsonToAPIData flattens
 * that structure into one record per port, group and channel. CurrenValueToJSON writes one such
 * record back, reading the same array positions. Create wraps the two as a conversion pattern.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternBitmapBackgroundColor
    {
        public static IDKJSONConvertPattern Create()
        {
            return new IDKJSONConvertPattern((jsonData, portIndex, propertyData) =>
            {
                return CurrenValueToJSON(jsonData, portIndex, propertyData);
            }, (ports, jsonData) =>
            {
                return JsonToAPIData(ports, jsonData);
            }, 0);
        }

        /// <summary>
        /// Expects command_data to hold the channel index, the new value and an optional link flag,
        /// and Command_id to hold the group id at [1] and the link id at [2]; it mutates and
        /// returns the same jsonData.
        /// </summary>
        private static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
        {
            var command_option = propertyData.Command_id;
            var command_data = propertyData.CurrentValue;
            var port = propertyData.Port;

            var command_option_0_int = int.Parse(command_data[0]);

            Func<dynamic, bool> findGroup = (data) => data.Data.id == command_option[1];
            int jsonGroupIndex = DynamicHelper.ForIndex(jsonData.Number, findGroup);
            // Stays 0 when no group id matches, so a linked update then leaves every other group
            // unchanged.
            int valueDiff = 0;
            if (jsonGroupIndex >= 0)
            {
                int newValue = int.Parse(command_data[1]);
                // The change is measured before the overwrite: old 100, new 120 gives a diff of
                // 20.
                valueDiff = newValue - (int)jsonData.Number[jsonGroupIndex].Param[portIndex].Current[command_option_0_int];
                jsonData.Number[jsonGroupIndex].Param[portIndex].Current[command_option_0_int] = int.Parse(command_data[1]);
            }

            // A two-entry option carries no link id, so only the matched group changes.
            if (command_option.Length == 2)
            {
                return jsonData;
            }

            if (jsonData.Link.Data.id == command_option[2])
            {
                int linkValue = int.Parse(command_data[2]);
                jsonData.Link.Param[portIndex].Current = int.Parse(command_data[2]);
                // With link flag 1, the same diff is added to that channel in every other group.
                if (linkValue == 1)
                {
                    int.Parse(command_data[1]);
                    int groupCount = jsonData.Number.Count;
                    for (int index = 0; index <= groupCount - 1; index++)
                    {
                        if (jsonGroupIndex != index)
                        {
                            int value = (int)jsonData.Number[index].Param[portIndex].Current[command_option_0_int] + valueDiff;
                            int result = value;
                            // Results out of range wrap by 255: 250 plus 10 gives 260, stored as
                            // 5; 3 minus 10 gives -7, stored as 248.
                            if (value > 255)
                            {
                                result = value - 255;
                            }
                            else if (value < 0)
                            {
                                result = value + 255;
                            }

                            jsonData.Number[index].Param[portIndex].Current[command_option_0_int] = result;
                        }
                    }
                }
            }

            return jsonData;
        }

        /// <summary>
        /// Produces ports.Length × groups × 4 records, ordered by port, then group, then channel;
        /// index is used both into ports and into each Param list, so they must line up.
        /// </summary>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData)
        {

            List<BRIVIRIOPropertyAPIData> resultValues = new List<BRIVIRIOPropertyAPIData>();

            string groupValue = jsonData.Link.Data.id;
            for (int index = 0; index < ports.Length; index++)
            {
                string port = ports[index];
                string portValue = jsonData.Link.Param[index].Current;
                foreach (var item in jsonData.Number)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        string loopValue = item.Param[index].Current[i];
                        string itemId = item.Data.id;
                        // These arrays use the positions CurrenValueToJSON reads back; the name
                        // suffix numbers channels from 1 while command_data[0] counts from 0.
                        string[] command_option = new string[] { "BACKGROUND_COLOR_BITMAP" + (i + 1),
                            itemId,
                            groupValue };
                        string[] command_data = new string[] { i.ToString(),
                            loopValue,
                            portValue };
                        BRIVIRIOPropertyAPIData resultData = new BRIVIRIOPropertyAPIData(command_option,
                            command_data,
                            port,
                            false);
                        resultValues.Add(resultData);
                    }
                }
            }

            return resultValues.ToArray();
        }
    }
}
