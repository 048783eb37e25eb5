/*
 * Builds an IDKJSONInitPattern whose two delegates both copy one named address's default parameter
 * into its current parameter.
 */
#pragma warning disable CS8618
using AlvaRix.Utilities;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternAddress
    {
        public static IDKJSONInitPattern Create(string addressName)
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = (url, port, json) =>
            {
                // Mutates the passed json in place and reads neither url nor port.
                json["Current"]["Param"][addressName] = json["Default"]["Param"][addressName];

                return json;
            };
            // Runs the same copy, passing port 0.
            Func<string, dynamic, dynamic> doesCurrentValueMatchLabelValueMethod = (url, json) => initCurrenValueMethod.Invoke(url, 0, json);

            return new IDKJSONInitPattern(initCurrenValueMethod, doesCurrentValueMatchLabelValueMethod);
        }
    }
}
