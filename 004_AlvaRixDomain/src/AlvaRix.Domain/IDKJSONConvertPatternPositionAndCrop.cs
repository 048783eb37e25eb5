/*
 * Builds a conversion pattern from two lambdas sharing one scale (default 100): the first writes a
 * scaled property value into matching JSON entries at one port, and the second reads every entry's
 * value back for each port and divides it by that scale.
 */
namespace AlvaRix.Domain;

internal class IDKJSONConvertPatternPositionAndCrop
{
    public static IDKJSONConvertPattern Create(int scale = 100)
    {
        return new
        (
            (jsonData, portIndex, propertyData) =>
            {
                foreach (var jsonDataPart in jsonData.Number)
                {
                    // Only the first command id is compared, and every entry carrying it is
                    // updated.
                    if (jsonDataPart.Data.id == propertyData.Command_id[0])
                    {
                        int value = ValueConverter.ScalingBaseValue(propertyData.CurrentValue[0], scale);
                        jsonDataPart.Param[portIndex].Current = value;
                    }
                }
                return jsonData;
            },
            (ports, jsonData) =>
            {
                var result = new List<BRIVIRIOPropertyAPIData>();
                int dataCount = jsonData.Number.Count;
                // Results come port by port, so each entry's Param needs at least ports.Length
                // items.
                for(var portIndex = 0; portIndex < ports.Length; portIndex++)
                {
                    var port = ports[portIndex];
                    for(var dataIndex = 0; dataIndex < dataCount; dataIndex++)
                    {
                        // For example, a Current of 250 with a scale of 100 gives 2.5, formatted
                        // by "F" as "2.50".
                        var value = ((double)(int)int.Parse(jsonData.Number[dataIndex].Param[portIndex].Current.ToString()) / scale / 1).ToString("F");
                        string target = jsonData.Number[dataIndex].Data.id;
                        result.Add(new BRIVIRIOPropertyAPIData(target, value, port, false));
                    }
                }
                return result.ToArray();
            },
            0
        );
    }
}
