/*
 * Builds a convert pattern that turns a property's numeric value into a dynamic JSON parameter
 * list and back. Forward conversion scales the value, snaps it to a step and copies it onto linked
 * ports; backward conversion rebuilds one property per port name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternValueLink
    {
        public static IDKJSONConvertPattern Create(List<int[]> linkPortsGroup, int scale = 1, int step = 1, int portTypeIndex = 0)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, Object> handleConvert = (jsonData, portIndex, propertyData) =>
            {
                // The int cast truncates toward zero after dividing by step, so a value of "2.7"
                // with scale 10 and step 5 gives 27 / 5 = 5.4, then 5, then 25.
                int valueInt = (int)((double)double.Parse(propertyData.CurrentValue[0]) * scale / step) * step;
                jsonData.Number[0].Param[portIndex].Current = valueInt;

                // A port may sit in several groups, and every group holding it gets the same value
                // on its other ports.
                foreach (int[] linkPorts in linkPortsGroup)
                {
                    if(linkPorts.Contains(portIndex))
                    {
                        foreach (int linkPort in linkPorts)
                        {
                            if (linkPort != portIndex)
                            {
                                jsonData.Number[0].Param[linkPort].Current = valueInt;
                            }
                        }
                    }
                }

                return jsonData;
            };
            Func<String[], dynamic, BRIVIRIOPropertyAPIData[]> handleConvertBack = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> list = new List<BRIVIRIOPropertyAPIData>();
                for (int i = 0, j = ports.Length; i < j; i++)
                {
                    String di = ports[i];
                    // Param is read at the same index as ports and divided only by scale, so 25
                    // with scale 10 gives "2.5" and the step snapping is not undone.
                    string value = ((int)int.Parse(json.Number[0].Param[i].Current.ToString()) / (double)scale).ToString();
                    list.Add(new BRIVIRIOPropertyAPIData((string)json.Number[0].Data.id, value, di, false));
                }
                return list.ToArray();
            };
            return new IDKJSONConvertPattern(handleConvert, handleConvertBack, portTypeIndex);
        }
    }
}
