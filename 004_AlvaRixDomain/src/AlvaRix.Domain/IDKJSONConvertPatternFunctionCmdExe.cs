/*
 * Maps a command's JSON to property data and back: reading turns each CommandPort entry into a
 * property whose CurrentValue holds its port index and selected value, and writing parses that
 * pair to set the selection in CommandParam.Param.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    public class IDKJSONConvertPatternFunctionCmdExe
    {
        public static IDKJSONConvertPattern Create()
        {
            return new IDKJSONConvertPattern(
                (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
                {
                    // For example {"2","1"} sets Param[2].Current to 1; non-numeric text makes
                    // int.Parse throw.
                    jsonData.CommandParam.Param[int.Parse(propertyData.CurrentValue[0])].Current = int.Parse(propertyData.CurrentValue[1]);

                    return jsonData;
                },
                (string[] ports, dynamic json) =>
                {
                    List<BRIVIRIOPropertyAPIData> properties = new List<BRIVIRIOPropertyAPIData>();
                    int count = (int)json.CommandPort.Data.Count;
                    for (int index = 0; index <= count - 1; ++index)
                    {
                        string param1 = (string)json.CommandPort.Data[index].id;

                        int param2 = (int)json.CommandParam.Param[index].Current;

                        // The selected value indexes CommandParam.Data, so it must lie within that
                        // list's range.
                        string param3 = (string)json.CommandParam.Data[param2].Current;

                        string[] names = new string[] { param1, param3 };
                        string[] currentValues = new string[] { index.ToString(), param2.ToString() };
                        properties.Add(new BRIVIRIOPropertyAPIData(names, currentValues, "", false));
                    }
                    return properties.ToArray();
                },
                0
            );
        }
    }
}
