/*
 * Builds a conversion pattern whose update delegate deactivates the JSON data entry matching a
 * property's first command id, and whose parse delegate makes one property record per port.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

internal class IDKJSONConvertPatternDeleteMemory
{
    public static IDKJSONConvertPattern Create()
    {
        var moveData = ((dynamic json, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
        {
            // Matches entries against the first command id, which parseData fills with the
            // selected data entry's id.
            Func<dynamic, bool> isTarget = (dynamic data) => { return (data.id == propertyData.Command_id[0]); };

            int index = DynamicHelper.ForIndex(json.Data, isTarget);

            json.Data[index].active = false;

            return json;
        });

        var parseData = ((string[] ports, dynamic json) =>
        {
            var list = new List<BRIVIRIOPropertyAPIData>();
            for (int i = 0; i < ports.Length; i++)
            {
                var port = ports[i];
                var param = new[] { "1", "1" };


                string[] id = new string[2];

                // Param.Current is a string holding the selected entry's index into Data, so it is
                // parsed before indexing.
                id[0] = json.Data[int.Parse(json.Param.Current)].id;
                id[1] = json.Button.id;

                list.Add(new BRIVIRIOPropertyAPIData(id, param, port, false));
            }
            
            return list.ToArray() as BRIVIRIOPropertyAPIData[];
        });

        return new IDKJSONConvertPattern(moveData, parseData, 0);
    }
}
