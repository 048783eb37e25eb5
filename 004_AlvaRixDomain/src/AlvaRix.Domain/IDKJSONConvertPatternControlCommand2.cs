/*
 * Pairs two conversion delegates into one pattern: the first writes a port's property data to JSON
 * along with the given default JSON, the second reads JSON for the listed ports back into property
 * data.
 */
using System;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand2
    {
        public static IDKJSONConvertPattern Create(Func<object> getReplyCheckJsonFunc, object defaultJson)
        {
            // Create itself never invokes getReplyCheckJsonFunc or reads defaultJson; both are
            // captured by the lambdas and reach the helpers only when the pattern's delegates are
            // called.
            return new
            (
                (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
                    => CurrenValueToJSON(jsonData, portIndex, propertyData, defaultJson),

                (string[] ports, dynamic jsonData) =>
                {
                    BRIVIRIOPropertyAPIData[] result = JsonToAPIData(ports, jsonData, getReplyCheckJsonFunc);

                    return result;
                }
            );
        }
    }
}
