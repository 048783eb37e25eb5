/*
 * Builds a pattern from two delegates that reset a dynamic JSON object in place by copying Param
 * Default values into Current for each given data name.
 */
using System;


namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternItemMenues
    {

        public static IDKJSONInitPattern Create(params string[] dataNames)
        {
            // Resets only the element at index port under each name. For example, port 2 changes
            // Param[2] and leaves the other elements as they are.
            var brivirioParam1 = new Func<string, int, dynamic, dynamic>((url, port, json) => {
                foreach (var dataName in dataNames)
                {
                    json[dataName].Param[port].Current = json[dataName].Param[port].Default;
                }

                return json;
            });
            // Resets every element of each name's Param collection, whatever the port.
            var brivirioParam2 = new Func<string, dynamic, dynamic>((url, json) => { 
                foreach (var dataName in dataNames)
                {
                    foreach (var param in json[dataName].Param)
                    {
                        param.Current = param.Default;
                    }
                }

                return json;
            });

            return new IDKJSONInitPattern(brivirioParam1, brivirioParam2);

        }
    }
}
