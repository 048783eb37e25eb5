/*
 * Builds an IDKJSONInitPattern whose init delegate gives each element of VideoParam, AudioParam
 * and PinPVideoParam a Current of two zeros, ignoring url and port. The reset delegate reuses
 * init. Both change the JSON in place and return it.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain;
internal class IDKJSONInitPatternEditCrossPoint
{
    public static IDKJSONInitPattern Create()
    {
        Func<string, int, object?, object?> initCurrenValueMethod = delegate (string url, int port, dynamic json)
        {
            Action<dynamic> action = delegate (dynamic param)
            {
                // A new int[2] holds zeros, so Current becomes [0, 0]; each element gets its own
                // JArray.
                param.Current = new JArray(new int[2]);
            };
            DynamicHelper.ForEach(json.VideoParam, action);
            DynamicHelper.ForEach(json.AudioParam, action);
            DynamicHelper.ForEach(json.PinPVideoParam, action);
            return json;
        };
        Func<string, object?, object?> resetCurrentValueMethod = delegate (string url, dynamic json)
        {
            // Init ignores the port, so passing 0 makes reset identical to init.
            return initCurrenValueMethod(url, 0, json);
        };
        return new IDKJSONInitPattern(initCurrenValueMethod, resetCurrentValueMethod);
    }
}
