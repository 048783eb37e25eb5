/*
 * Builds an IDKJSONInitPattern where the single-port and all-values resets do the same thing: copy
 * each Param entry's Default into Current.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternButtonHoldTime
    {
        public static IDKJSONInitPattern Create()
        {
            var initCurrenValueMethod = (string url, int port, dynamic json) => {
                // The port argument is ignored, so every Param entry is reset whatever index is
                // passed.
                DynamicHelper.ForEach(json.Param, new Action<dynamic>(param => {
                    param.Current = param.Default;
                }));
                return json;
            };

            var initAllValueMethod = (string url, dynamic json) => {
                // Port 0 is arbitrary, because the single-port reset ignores it.
                return initCurrenValueMethod(url, 0, json);
            };
            return new IDKJSONInitPattern(initCurrenValueMethod, initAllValueMethod);
        }
    }
}
