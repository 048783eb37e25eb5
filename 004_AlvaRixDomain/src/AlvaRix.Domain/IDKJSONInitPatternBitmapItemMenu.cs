/*
 * Builds an IDKJSONInitPattern whose two delegates reset a dynamic JSON object in place by copying
 * Default into Current, one for a single port and one for all entries.
 */
using System;
using AlvaRix.Domain;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class IDKJSONInitPatternBitmapItemMenu
    {
        public static IDKJSONInitPattern Create()
        {
            var initCurrenValueMethod = (string url, int port, dynamic json) =>
            {
                // Only the Bitmap.Param entry at index port is reset; url goes unused.
                json.Bitmap.Param[port].Current = json.Bitmap.Param[port].Default;
                return json;
            };

            var initAllValueMethod = (string url, dynamic json) =>
            {
                // Resets every element of the top-level Param collection, not Bitmap.Param.
                DynamicHelper.ForEach(json.Param, new Action<dynamic>(param => {
                    param.Current = param.Default;
                }));

                return json;
            };

            return new IDKJSONInitPattern(initCurrenValueMethod, initAllValueMethod);
        }
    }
}
