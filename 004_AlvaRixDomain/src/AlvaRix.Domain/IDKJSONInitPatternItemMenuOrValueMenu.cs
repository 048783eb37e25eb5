using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternItemMenuOrValueMenu
    {
        public static IDKJSONInitPattern Create(string patternMenu, string valueMenu, int patternMenuInitvalue = 0, int valueMenuInitValue = 0)
        { 
            Func<string, int, dynamic, dynamic> patternMenuBinding = (url, port, json) =>
            {
                json[patternMenu].Param[port].Current = patternMenuInitvalue;
                json[valueMenu].Param[port].Current = valueMenuInitValue;
                return json;
            };

            Func<string, dynamic, dynamic> valueMenuBinding = (url, json) =>
            {
                foreach (dynamic patternMenuProvision in json[patternMenu].Param)
                {
                    patternMenuProvision.Current = patternMenuInitvalue;
                }

                foreach (dynamic valueMenuProvision in json[valueMenu].Param)
                {
                    valueMenuProvision.Current = valueMenuInitValue;
                }
                return json;
            };
            
            return new IDKJSONInitPattern(patternMenuBinding, valueMenuBinding);
        }

    }

}
