/*
 * Converts a menu selection between a command id and a position in a JSON node list. The parser
 * stores the matching node's index in the port's Current value, and the rebuilder reverses this,
 * reading each port's Current back into property data that carries that node's id.
 */
using System;
using AlvaRix.Utilities;
using System.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 프로세스 구성내의 구성 메뉴 선택 구성에 대한 특성 설정등의 JSON 파싱 패턴
    /// </summary>
    internal class IDKJSONConvertPatternItemMenu
    {
        /// <summary>
        /// JSON 파싱 함수 인스턴스 생성
        /// </summary>
        /// <param name="unUsedPorts">사용하지 않는 포트 명칭</param>
        /// <returns></returns>
        public static IDKJSONConvertPattern Create(params string[] unUsedPorts)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> parser =
                (jsonData, portIndex, propertyData) =>
            {
                //노드인지 여부를 파악
                Func<dynamic, bool> isNodeType =
                    data => data.id == propertyData.Command_id[0];

                // The index that DynamicHelper.ForIndex reports for the Data entry whose id equals
                // the first command id.
                int selectedValue = DynamicHelper.ForIndex(jsonData.Data, isNodeType);

                jsonData.Param[portIndex].Current = selectedValue;
                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> rebuilder =
                (ports, jsonData) =>
            {
                var resultList = new System.Collections.Generic.List<BRIVIRIOPropertyAPIData>();

                for (var portIndex = 0; portIndex < ports.Length; portIndex++)
                {
                    // Ports beyond the last Param entry end the loop: with 3 ports and 2 Params,
                    // only indexes 0 and 1 are read.
                    if (jsonData.Param.Count - 1 < portIndex) break;

                    var key = ports[portIndex];
                    // Unused ports add no entry, so the result can be shorter than ports.
                    if (unUsedPorts.Contains(key)) continue;

                    string value = jsonData.Param[portIndex].Current;
                    // For example, a Current of "2" gives Data[2].id as the parameter and keeps
                    // "2" as the value; non-numeric text makes int.Parse throw.
                    int nodeIndex = int.Parse(value);
                    string[] param = new string[] { jsonData.Data[nodeIndex].id, };

                    var result = new BRIVIRIOPropertyAPIData(param, new[] { value }, key, false);
                    resultList.Add(result);
                }
                return resultList.ToArray();
            };

            return new IDKJSONConvertPattern(parser, rebuilder, 0);
        }
    }
}
