/*
 * Builds a conversion pattern from two delegates that forward to static helpers, capturing the
 * caller's default JSON and reply-check function.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        /// <summary>
        /// 포트 갯수만큼 실행되는 명령어 패턴 C를 생성
        /// </summary>
        public static IDKJSONConvertPattern Create(Func<dynamic> getReplyCheckJsonFunc, dynamic defaultJson)
        {
            // Captures defaultJson, so the pattern supplies only the JSON, port index and property
            // data.
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> convertAPIDataFunc = (jsonData, portIndex, propertyData) =>
            {
                return CurrenValueToJSON(jsonData, portIndex, propertyData, defaultJson);
            };

            // Passes getReplyCheckJsonFunc itself on to JsonToAPIData, not its result.
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> convertPropertyIntAPIDataArrayFunc = (ports, jsonData) =>
            {
                return JsonToAPIData(ports, jsonData, getReplyCheckJsonFunc);
            };

            return new IDKJSONConvertPattern(convertAPIDataFunc, convertPropertyIntAPIDataArrayFunc, 0);
        }
    }
}
