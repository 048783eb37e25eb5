/*
 * Converts between a device JSON document and BRIVIRIOPropertyAPIData arrays, dividing or scaling
 * values by a factor fixed when Create builds the pattern. Create hands IDKJSONConvertPattern two
 * converters: one writes a property's current value into matching Number entries, the other reads
 * every Number entry back out per port. A Link entry couples the second Number entry to the first:
 * when its state is 1, writing shifts that entry by the same delta, and reading adds an extra
 * record for the first entry.
 */
namespace AlvaRix.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// BRIVIRIO JSON Convert Pattern with Scale Conversion.
    /// </summary>
    internal class IDKJSONConvertPatternSize
    {
        /// <summary>
        /// Create a new IDKJSONConvertPattern instance.
        /// </summary>
        /// <param name="scale"> Scale </param>
        /// <returns> IDKJSONConvertPattern </returns>
        public static IDKJSONConvertPattern Create(
            int scale = 100)
        {
            // Both lambdas capture the same scale, so writing and reading use one factor; the
            // trailing 0 is passed to the constructor as is.
            return new IDKJSONConvertPattern(
                (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
                {
                    return CurrenValueToJSON(jsonData, portIndex, propertyData, scale);
                },
                (string[] ports, dynamic jsonData) =>
                {
                    return JsonToAPIData(ports, jsonData, scale);
                },
                0);
        }

        /// <summary>
        /// Convert Current Value to JSON.
        /// </summary>
        /// <param name="jsonData"> JSON Data </param>
        /// <param name="portIndex"> Port Index </param>
        /// <param name="propertyData"> API Data </param>
        /// <param name="scale"> Scale </param>
        /// <returns> JSON Data </returns>
        private static dynamic CurrenValueToJSON(
            dynamic jsonData,
            int portIndex,
            BRIVIRIOPropertyAPIData propertyData,
            int scale)
        {
            // Delta applied to the matching Number entry; stays 0 when no id matches
            // Command_id[0], and if several match, the last delta wins.
            var id1 = 0;

            foreach (var item in jsonData.Number)
            {
                if (item.Data.id == propertyData.Command_id[0])
                {
                    int port1Value = propertyData.CurrentValue[0].ScalingBaseValue(scale);
                    // Taken before Current is overwritten, e.g. old 30 and new 50 give 20, which
                    // is later added to the linked entry.
                    id1 = port1Value - (int)item.Param[portIndex].Current;
                    item.Param[portIndex].Current = port1Value;
                }
            }

            // With no second command id there is no link state, so only the Number update is kept.
            if (propertyData.Command_id.Length < 2)
            {
                return jsonData;
            }

            if (jsonData.Link.Data.id == propertyData.Command_id[1])
            {
                // int.Parse throws unless the second current value is an integer string.
                var linkState = int.Parse(propertyData.CurrentValue[1]);

                jsonData.Link.Param[portIndex].Current = linkState;

                if (linkState == 1)
                {
                    int id_2 = (int)jsonData.Number[1].Param[portIndex].Current + id1;
                    int id_value = id_2;
                    int max = (int)jsonData.Number[1].Param[portIndex].Max;
                    int min = (int)jsonData.Number[1].Param[portIndex].Min;

                    // Wraps by a single Max step: with Max 100, 90 plus 20 gives 110, stored as
                    // 10; with Min 0, 5 minus 10 gives -5, stored as 95.
                    if (max < id_2)
                    {
                        id_value = id_2 - max;
                    }
                    else if (id_2 < min)
                    {
                        id_value = id_2 + max;
                    }

                    jsonData.Number[1].Param[portIndex].Current = id_value;
                }
            }

            return jsonData;
        }

        /// <summary>
        /// Convert JSON to API Data.
        /// </summary>
        /// <param name="ports"> Ports </param>
        /// <param name="jsonData"> JSON Data </param>
        /// <param name="scale"> Scale </param>
        /// <returns> API Data </returns>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(
            string[] ports,
            dynamic jsonData,
            int scale)
        {
            var apiList = new List<BRIVIRIOPropertyAPIData>();
            int port_count = ports.Length;
            int data_count = jsonData.Number.Count;

            for (int i = 0; i < port_count; i++)
            {
                string port = ports[i];

                // Ports past the end of the Link's Param list stop the loop, so they get no
                // records.
                if (jsonData.Link.Param.Count - 1 < i)
                {
                    break;
                }

                // Link.Data.id fills every record's second value slot; the per-port Link Current
                // decides the extra record below.
                string link_state = jsonData.Link.Data.id;
                string id = jsonData.Link.Param[i].Current;

                for (int j = 0; j < data_count; j++)
                {
                    double currentValue = int.Parse(jsonData.Number[j].Param[i].Current.ToString());

                    double ip_scale = scale;

                    // E.g. Current 1250 with scale 100 gives 12.5, formatted by "F" with the
                    // culture's default decimals, such as "12.50".
                    string displayValue_1 = (currentValue / ip_scale / 1.0)
                        .ToString("F");

                    string port_value = jsonData.Number[j].Data.id;

                    string[] valueArray = new string[] { port_value, link_state };

                    string[] displayArray = new string[] { displayValue_1, "0" };

                    apiList.Add(
                        new BRIVIRIOPropertyAPIData(
                            valueArray,
                            displayArray,
                            port, 
                            false));
                }

                // A linked port gets one more record for the first Number entry, with "1" instead
                // of "0" as its second display value.
                if (id == "1")
                {
                    int port_2 = 0;

                    double currentValue_2 = int.Parse(jsonData.Number[port_2].Param[i].Current.ToString());

                    double ip_scale = scale;

                    string displayValue_2 = (currentValue_2 / ip_scale / 1.0)
                        .ToString("F");

                    string port_value_1 = jsonData.Number[port_2].Data.id;

                    string[] valueArray = new string[] { port_value_1, link_state };

                    string[] displayArray = new string[] { displayValue_2, id };

                    apiList.Add(
                        new BRIVIRIOPropertyAPIData(
                            valueArray,
                            displayArray,
                            port, 
                            false));
                }
            }

            // Per port: one record per Number entry, plus one when that port is linked.
            return apiList.ToArray();
        }
    }
}
