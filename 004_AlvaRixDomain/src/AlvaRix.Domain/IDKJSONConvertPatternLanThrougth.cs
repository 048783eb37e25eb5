/*
 * Builds a pair of converters between a dynamic JSON object and property records, one record per
 * communication port. Reading pairs each port with its currently selected parameter. Writing
 * stores a property's parameter index as that port's selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class IDKJSONConvertPatternLanThrougth
    {
        public static IDKJSONConvertPattern Create()
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> ConvertToJSONData = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
            {
                // CurrentValue holds [port index, parameter index] as text; for example {"2","5"}
                // sets Param[2].Current to 5, and non-numeric text makes int.Parse throw.
                jsonData.CommunicationParam.Param[int.Parse(propertyData.CurrentValue[0])].Current = int.Parse(propertyData.CurrentValue[1]);

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> ConvertToPropertyData = (string[] ports, dynamic json) =>
            {
                List<BRIVIRIOPropertyAPIData> propertyDatas = new List<BRIVIRIOPropertyAPIData>();
                int commu_port_count = json.CommunicationPort.Data.Count;
                for (int i = 0; i < commu_port_count; i++)
                {
                    string id = json.CommunicationPort.Data[i].id;
                    // Param is indexed by port position, and its Current value indexes into
                    // CommunicationParam.Data.
                    int currentIndex = json.CommunicationParam.Param[i].Current;
                    string paramId = json.CommunicationParam.Data[currentIndex].id;

                    string[] ids = { id, paramId };
                    // Same [port, parameter] index form that ConvertToJSONData parses, so a record
                    // read here can be written back.
                    string[] currentValue = { i.ToString(), currentIndex.ToString() };

                    propertyDatas.Add(new BRIVIRIOPropertyAPIData(ids, currentValue, "", false));
                }

                return propertyDatas.ToArray();
            };

            return new IDKJSONConvertPattern(ConvertToJSONData, ConvertToPropertyData, 0);
        }
    }
}
