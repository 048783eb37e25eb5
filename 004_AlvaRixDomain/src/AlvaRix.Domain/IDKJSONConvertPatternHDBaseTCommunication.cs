/*
 * Builds a two-way converter for each named JSON section. Toward JSON, it stores the position of
 * the Data entry matching the command as the port's Current. Toward properties, it turns Current
 * back into that entry's id.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

internal class IDKJSONConvertPatternHDBaseTCommunication
{
    public static IDKJSONConvertPattern Create(params string[] dataNames)
    {
        Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> parseToJson =
            (jsonData, portIndex, propertyData) =>
            {
                var cmd = propertyData.Command_id;
                var currVal = propertyData.CurrentValue;
                Func<dynamic, bool> getValidateDelegate =
                    data => data.id == propertyData.Command_id[0];

                foreach (var name in dataNames)
                {
                    // Matches the first element of Command_id against each Data entry's id. A
                    // negative result leaves that section's Current unchanged.
                    int id = DynamicHelper.ForIndex(jsonData[name].Data, getValidateDelegate);
                    if (id < 0)
                    {
                        continue;
                    }

                    jsonData[name].Param[portIndex].Current = id;
                }

                return jsonData;
            };

        Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> parseToProperty =
            (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> result = new List<BRIVIRIOPropertyAPIData>();
                string extraValue = "";

                foreach (var name in dataNames)
                {
                    // Only port 0 is read, whatever ports are passed, and Current must index into
                    // Data. For example, Current 2 gives Data[2].id as the command and "2" as the
                    // value.
                    int id = json[name].Param[0].Current;
                    string cmd = json[name].Data[id].id;
                    result.Add(new BRIVIRIOPropertyAPIData(cmd, id.ToString(), extraValue, false));
                }

                return result.ToArray();
            };

        var converter = new IDKJSONConvertPattern(parseToJson, parseToProperty, 0);
        return converter;
    }
}
