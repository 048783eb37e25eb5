/*
 * Maps a menu section, where each menu has an id-bearing Data list and per-port Param selections,
 * between JSON and property data. One function stores a command id as the selected item's
 * position; the other reads each port's selection back as key, position and port alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternEnumerableMenu
    {
        public static IDKJSONConvertPattern Create(string menuName)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> convertAPIResponseToObjectFunction = (jsonData, portIndex, propertyData) =>
            {
                foreach (var data in jsonData[menuName] as System.Collections.IEnumerable)
                {
                    // Only the first command id is matched.
                    int index = DynamicHelper.ForIndex(((dynamic)data).Data, new Func<dynamic, bool>((item) => item.id == propertyData.Command_id[0]));
                    // A negative result leaves the selection unchanged.
                    if (0 <= index)
                    {
                        ((dynamic)data).Param[portIndex].Current = index;
                    }
                }
                // The input JSON is changed in place and returned.
                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> convertObjectToPropertyDataFunction = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> properties = new List<BRIVIRIOPropertyAPIData>();

                foreach (var menu in json[menuName] as System.Collections.IEnumerable)
                {
                    // Last index; an empty Param list gives -1 and adds nothing.
                    int count = (int)(((dynamic)menu).Param.Count - 1);
                    for (int index = 0; index <= count; index++)
                    {
                        int itemIndex = ((dynamic)menu).Param[index].Current;
                        string propertyKey = ((dynamic)menu).Data[itemIndex].id;
                        // Current 2 gives key Data[2].id and value "2".
                        string propertyValue = itemIndex.ToString();

                        // ports needs an entry per Param position.
                        string portAlias = ports[index];
                        properties.Add(new BRIVIRIOPropertyAPIData(propertyKey, propertyValue, portAlias, false));
                    }
                }
                return properties.ToArray();
            };

            return new IDKJSONConvertPattern(convertAPIResponseToObjectFunction, convertObjectToPropertyDataFunction, 0);
        }
    }
}
