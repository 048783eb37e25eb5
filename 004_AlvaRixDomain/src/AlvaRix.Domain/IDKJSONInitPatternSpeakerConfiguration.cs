/*
 * Builds the initializer for the speaker configuration. The first function resets one port's Mode,
 * Auto and Manual current values to their defaults. The second resets them for every port.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternSpeakerConfiguration
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> input = (string url, int port, dynamic json) =>
            {
                foreach (var item in new string[] { "Mode", "Auto", "Manual" })
                {
                    json[item].Param[port].Current = json[item].Param[port].Default;
                }
                return json;
            };

            Func<string, dynamic, dynamic> output = (string url, dynamic json) =>
            {
                foreach (var item in new string[] { "Mode", "Auto", "Manual" })
                {
                    // ForEach walks every entry of each Param list, so no port index is needed.
                    DynamicHelper.ForEach(json[item].Param, new Action<dynamic>(param =>
                    {
                        param.Current = param.Default;
                    }));
                }
                return json;
            };

            return new IDKJSONInitPattern(input, output);
        }
    }
}
