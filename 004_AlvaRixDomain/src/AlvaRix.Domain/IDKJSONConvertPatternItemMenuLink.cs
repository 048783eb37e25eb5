/*
 * Converts item menu selections per port between a dynamic JSON object and device property data.
 * The set side stores the selected entry's index for one port and copies it to the ports linked to
 * it; the get side turns each port's stored index back into one property entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternItemMenuLink
    {
        public static IDKJSONConvertPattern Create(List<int[]> linkPortsGroup)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> handleConvert = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> isNodeType = data => data.id == propertyData.Command_id[0];
                int selectedValue = DynamicHelper.ForIndex(jsonData.Data, isNodeType);
                jsonData.Param[portIndex].Current = selectedValue;

                // A port can sit in several groups and every group containing it is updated; with
                // groups [[0, 2]] and port 2, ports 0 and 2 both get the index.
                foreach (int[] linkPorts in linkPortsGroup)
                {
                    if (linkPorts.Contains(portIndex))
                    {
                        foreach (int linkPort in linkPorts)
                        {
                            if (linkPort != portIndex)
                            {
                                jsonData.Param[linkPort].Current = selectedValue;
                            }
                        }
                    }
                }

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> handleConvertBack = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> list = new List<BRIVIRIOPropertyAPIData>();
                for (int portIndex = 0; portIndex < ports.Length; portIndex++)
                {
                    // Ports beyond the number of Param entries are not sent.
                    if (jsonData.Param.Count - 1 < portIndex) break;

                    string value = jsonData.Param[portIndex].Current;
                    int nodeIndex = int.Parse(value);
                    string[] param = new string[] { jsonData.Data[nodeIndex].id };
                    // The entry's name is the selected Data ID, its value the index text and its
                    // third argument the port name.
                    list.Add(new BRIVIRIOPropertyAPIData(param, new[] { value }, ports[portIndex], false));
                }
                return list.ToArray();
            };

            return new IDKJSONConvertPattern(handleConvert, handleConvertBack, 0);
        }
    }
}
