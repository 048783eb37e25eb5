/*
 * Builds a convert pattern for scaled numeric port values: the first delegate multiplies a
 * property's text value by the scale into an integer parameter, and the second divides each
 * parameter back into fixed-point text.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternDoubleValue
    {

        public static IDKJSONConvertPattern Create(int scale = 1, int portTypeIndex = 0)
        {
            return new IDKJSONConvertPattern((jsonData, portIndex, propertyData) =>
            {
                // The cast truncates toward zero, so with scale 10 the input "2.57" stores 25.
                jsonData.Number[0].Param[portIndex].Current = (int)(double.Parse(propertyData.CurrentValue[0]) * scale);
                return jsonData;

            }, (ports, json) =>
            {
                var resultList = new List<BRIVIRIOPropertyAPIData>();
                // Port i is read from parameter i of the first Number entry.
                for (int i = 0, n = ports.Length; i < n; i++)
                {
                    string portName = ports[i];
                    // With scale 10, a stored 25 becomes 2.5, formatted by "F" as text such as
                    // "2.50".
                    string value = ((double)(int)int.Parse(json.Number[0].Param[i].Current.ToString()) / scale).ToString("F");
                    string id = json.Number[0].Data.id;
                    resultList.Add(new BRIVIRIOPropertyAPIData(id, value, portName, false));
                }
                return resultList.ToArray();
            }, portTypeIndex);
        }
    }
}
