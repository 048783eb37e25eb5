/*
 * Builds an init pattern that sets the Current value of port parameters in a JSON object to a
 * fixed index, which defaults to 0.
 */
using System;
using System.Reactive.Subjects;
using AlvaRix.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONInitPatternPort
    {
        public static IDKJSONInitPattern Create(int index = 0)
        {
            
            Func<string, int, dynamic, dynamic> init;
            init = (url, port, json) => {
                // Init changes only the json.Param entry at the given port.
                json.Param[port].Current = index;

                return json;
            };

            Func<string, dynamic, dynamic> disp;
            disp = (url, json) => {
                Action<dynamic> set = (param) => {
                    param.Current = index;
                };

                // Display applies the same index to every entry of json.Param.
                DynamicHelper.ForEach(json.Param, set);

                return json;
            };

            IDKJSONInitPattern result = new IDKJSONInitPattern(init, disp);

            return result;
        }
    }
}
