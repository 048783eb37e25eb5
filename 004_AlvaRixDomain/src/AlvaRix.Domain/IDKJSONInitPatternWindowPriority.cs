/*
 * Builds the initializer for window priority, which resets the current value of each entry in
 * Number to its default.
 */
namespace AlvaRix.Domain
{
    using System;

    internal class IDKJSONInitPatternWindowPriority
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = (string url, int port, dynamic json) =>
            {
                foreach (var data in json.Number)
                {
                    data.Param.Current = data.Param.Default;
                }

                return json;
            };

            // The reset ignores the port index, so resetting all values reuses it with port 0.
            Func<string, dynamic, dynamic> initAllValueMethod = (string url, dynamic json) => initCurrenValueMethod(url, 0, json);

            return new IDKJSONInitPattern(initCurrenValueMethod, initAllValueMethod);
        }
    }
}
