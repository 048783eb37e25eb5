/*
 * Builds an IDKJSONConvertPattern from two lambdas: one writes a single property value into a
 * dynamic JSON object's Param entry for a port, and the other turns that object back into one
 * BRIVIRIOPropertyAPIData per port name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPattern1
    { 
        public static IDKJSONConvertPattern Create()
        {

            Func<dynamic, int, BRIVIRIOPropertyAPIData, object> convertFunc = (jsonData, portIndex, propertyData) =>
            {
                // Only the first element of CurrentValue is used, and int.Parse throws on
                // non-numeric text; the same dynamic object is changed in place and returned.
                jsonData.Param[portIndex].Current = int.Parse(propertyData.CurrentValue[0]);

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> restructFunc = (ports, jsonData) =>
            {

                List<BRIVIRIOPropertyAPIData> convertedPropertyList = new List<BRIVIRIOPropertyAPIData>();

                // Param is indexed by the port's position, so Param must have at least as many
                // entries as ports has names.
                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    string currentValue = jsonData.Param[i].Current;

                    // Every record gets the same id, taken from Data[0].
                    BRIVIRIOPropertyAPIData? propertyData = new BRIVIRIOPropertyAPIData(
                        new string[] { jsonData.Data[0].id },
                        new string[] {
                            currentValue
                        },
                        ports[i],
                        false
                        );

                    convertedPropertyList.Add(propertyData);
                }

                return convertedPropertyList.ToArray();
            };

            return new IDKJSONConvertPattern(convertFunc, restructFunc);
        }
    }
}
