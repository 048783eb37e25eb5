/*
 * Builds an IDKJSONInitPattern whose init delegate resets every entry of json.Function.Param by
 * copying its Default into Current. It changes and returns the same dynamic object, and the
 * instance generator reuses that delegate.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class IDKJSONInitPatternFunctionAsssign
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod =
                (url, port, json) =>
                {
                    Action<dynamic> fc = (param) =>
                    {
                        param.Current = param.Default;
                    };

                    DynamicHelper.ForEach(json.Function.Param, fc);


                    return json;
                };

            Func<string, dynamic, dynamic> instanceGenerateFunction =
                (url, json) => {
                    // Port is fixed at 0 here; the init delegate reads neither url nor port.
                    return initCurrenValueMethod(url, 0, json);
                };

            return new IDKJSONInitPattern(initCurrenValueMethod, instanceGenerateFunction);
        }
    }
}
