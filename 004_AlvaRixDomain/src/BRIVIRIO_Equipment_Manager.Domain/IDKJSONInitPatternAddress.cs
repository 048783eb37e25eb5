#pragma warning disable CS8618
using FluxDotNet;
using AlvaRix.Utilities;
using AlvaRix.Utilities.Classes;
using AlvaRix.Utilities.Extensions;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternAddress
    {
        public static IDKJSONInitPattern Create(string addressName)
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = (url, port, json) =>
            {
                json["Current"]["Param"][addressName] = json["Default"]["Param"][addressName];

                return json;
            };
            Func<string, dynamic, dynamic> doesCurrentValueMatchLabelValueMethod = (url, json) => initCurrenValueMethod.Invoke(url, 0, json);

            return new IDKJSONInitPattern(initCurrenValueMethod, doesCurrentValueMatchLabelValueMethod);
        }
    }
}
