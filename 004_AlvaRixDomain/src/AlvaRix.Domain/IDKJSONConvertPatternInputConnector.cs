/*
 * Builds an IDKJSONConvertPattern for connector input ports from two lambdas: one writes a chosen
 * value into a port's JSON parameter, and the other reads the JSON back into property records for
 * the ports listed in usePorts.
 */
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternInputConnector
    {
        public static IDKJSONConvertPattern Create(string[] usePorts, Func<int, int> getInputPortTypeJsonFunc)
        {
            var ApplyProperty = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
            {
                // Only the first CurrentValue entry is used, and int.Parse throws if it is not
                // numeric.
                jsonData.Param[portIndex].Current = int.Parse(propertyData.CurrentValue[0]);
                return jsonData;
            };
            
            var ConvertToBRIVIRIOProperty = (string[] ports, dynamic json) =>
            {
                List<BRIVIRIOPropertyAPIData> returnValue = new List<BRIVIRIOPropertyAPIData>();

                for(int i = 0; i < ports.Length; i++)
                {
                    var defPort = ports[i];

                    // Skipped ports still advance i, so Param stays matched to ports by position.
                    if (usePorts.Contains(defPort))
                    {
                        // Current is used as an index into the connector data, so a Current of 2
                        // selects Data[2].
                        int jsonPort = int.Parse(json.Param[i].Current.ToString());

                        var defPortName = jsonPort.ToString();
                        var inputPortType = getInputPortTypeJsonFunc(i);
                        // When the port-type lookup returns -1, that port adds no record.
                        if (inputPortType != -1)
                        {
                            string defValue  = json.Connector.Type[inputPortType].Data[jsonPort].id;
                            
                            returnValue.Add(new BRIVIRIOPropertyAPIData(defValue, defPortName, defPort, false));
                        }
                    }
                }
                return returnValue.ToArray();
            };
            return new IDKJSONConvertPattern(
                ApplyProperty,
                ConvertToBRIVIRIOProperty, 0);
        }
    }
}
