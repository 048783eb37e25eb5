/*
 * Builds an IDKJSONInitPattern whose init delegate sets the single json.Param.Current to 0, with
 * no parameter list or Default value, and returns the same json.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class IDKJSONInitPatternFunctionStartup
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod =
                (url, port, json) =>
                {
                    json.Param.Current = 0;
                    return json;
                };

            Func<string, dynamic, dynamic> instanceGenerateFunction =
                (url, json) => {
                    // Forwards with port 0; only json is used.
                    return initCurrenValueMethod(url, 0, json);
                };

            return new IDKJSONInitPattern(initCurrenValueMethod, instanceGenerateFunction);
        }
    }
}
