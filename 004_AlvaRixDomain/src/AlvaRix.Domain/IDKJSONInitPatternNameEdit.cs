/*
 * Builds an init pattern that ignores its url, port and json inputs and always returns the default
 * JSON object given to Create.
 */
using System;
using System.Reactive.Subjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace AlvaRix.Domain
{
    class IDKJSONInitPatternNameEdit
    {
        public static IDKJSONInitPattern Create(object defaultJson)
        {
            
            Func<string, int, dynamic, dynamic> init;
            init = (url, port, json) => defaultJson;

            Func<string, dynamic, dynamic> disp;
            // Display runs init with port 0, so it also returns defaultJson.
            disp = (url, json) => init(url, 0, json);

            IDKJSONInitPattern result = new IDKJSONInitPattern(init, disp);

            return result;
        }
    }
}
