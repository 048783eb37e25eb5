/*
 * Converts JSON audio format settings between sampling ids and the per-port index stored in each
 * Data item's Param list. The setter writes a matched id's sampling position into
 * Param[port].Current. The getter reads those positions back, once per port, as property data.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRIVIRIO.Product;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using System.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternAudioFormat
    {
        /// <summary>
        /// JSON形式の音声フォーマット設定データを変換する
        /// </summary>
        public static IDKJSONConvertPattern Create()
        {
            Func<object, int, BRIVIRIOPropertyAPIData, object> setter = (jsonData, portIndex, propertyData) =>
            {
                _ = propertyData.Command_id;
                _ = propertyData.CurrentValue;
                _ = propertyData.Port;

                // Only the first command id is compared.
                Func<object, bool> isTarget = data => ((dynamic)data).id == propertyData.Command_id[0];

                dynamic conversionTarget = jsonData;
                foreach(dynamic item in conversionTarget.Data)
                {
                    // IDが見つからなかった場合はスキップ
                    int idIndex = DynamicHelper.ForIndex(item.sampling, isTarget);
                    if (idIndex < 0) continue;

                    // Stores the position, not the id: with sampling ids a, b, c and command id b,
                    // Current becomes 1. The input is changed in place and returned.
                    item.Param[portIndex].Current = idIndex;
                }
                return jsonData;
            };

            Func<string[], object, BRIVIRIOPropertyAPIData[]> getter = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> returnData = new List<BRIVIRIOPropertyAPIData>();

                for (int p = 0; p < ports.Length; p++)
                {
                    foreach (dynamic item in ((dynamic)jsonData).Data)
                    {
                        // Paramの要素数を超えるポートの場合はループを抜ける
                        if (item.Param.Count - 1 < p) break;

                        string cp = (string)item.Param[p].Current;

                        // Current must be numeric text within the sampling range, or parsing or
                        // the lookup below throws.
                        int currentValue = int.Parse(cp);

                        string[] ID = new string[1];
                        ID[0] = (string)item.sampling[currentValue].id;
                        // Current "1" thus gives ID b and command id "1".
                        string[] command_IDs = new string[1] { cp };
                        string port = ports[p];

                        var add = new BRIVIRIOPropertyAPIData(ID, command_IDs, port, false);
                        returnData.Add(add);
                    }
                }
                return returnData.ToArray();
            };

            return new IDKJSONConvertPattern(setter, getter, 0);
        }
    }
}
