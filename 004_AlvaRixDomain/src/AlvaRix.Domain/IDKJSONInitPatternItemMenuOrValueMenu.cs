/*
 * Builds two delegates that set the Current value of the entries under two named menus in a
 * dynamic JSON object, one for a single port index and one for every entry, and passes both to a
 * new IDKJSONInitPattern.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternItemMenuOrValueMenu
    {
        public static IDKJSONInitPattern Create(string patternMenu, string valueMenu, int patternMenuInitvalue = 0, int valueMenuInitValue = 0)
        { 
            // The port argument indexes the Param collection of each menu, so it must fall inside
            // both collections.
            Func<string, int, dynamic, dynamic> initCurrentValueMethod = (url, port, json) =>
            {
                json[patternMenu].Param[port].Current = patternMenuInitvalue;
                json[valueMenu].Param[port].Current = valueMenuInitValue;
                return json;
            };

            // Visits every Param entry under each menu, so differing entry counts between the two
            // menus are handled.
            Func<string, dynamic, dynamic> initCurrentValueAllPortsMethod = (url, json) =>
            {
                foreach (dynamic param in json[patternMenu].Param)
                {
                    param.Current = patternMenuInitvalue;
                }

                foreach (dynamic param in json[valueMenu].Param)
                {
                    param.Current = valueMenuInitValue;
                }
                return json;
            };
            
            return new IDKJSONInitPattern(initCurrentValueMethod, initCurrentValueAllPortsMethod);
        }

    }

}
