/*
 * Builds a link pattern that renames the first nine entries of a target JSON document from nine
 * consecutive base parameter values, starting where the base entry NAMEEDIT_FUNCTION1 sits.
 */
using System;
using AlvaRix.Utilities;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONLinkPatternNameEditToFunction
    {
        public static  IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson)=>
            {                
                Func<dynamic, bool> fnb = (dynamic data)=>{

                return data.id == "NAMEEDIT_FUNCTION1";
                };
            // The index found in baseJson.Data is reused on baseJson.Param, so both arrays must
            // line up by position.
            int i = DynamicHelper.ForIndex(baseJson.Data, fnb);
            // Example: a match at 4 copies Param[4] through Param[12] into Data[0] through
            // Data[8].
            targetJson.Data[0].name = baseJson.Param[i].Current;
            targetJson.Data[1].name = baseJson.Param[i+1].Current;
            targetJson.Data[2].name = baseJson.Param[i+2].Current;
            targetJson.Data[3].name = baseJson.Param[i+3].Current;
            targetJson.Data[4].name = baseJson.Param[i+4].Current;
            targetJson.Data[5].name = baseJson.Param[i+5].Current;
            targetJson.Data[6].name = baseJson.Param[i+6].Current;
            targetJson.Data[7].name = baseJson.Param[i+7].Current;
            targetJson.Data[8].name = baseJson.Param[i+8].Current;
            // The target is modified in place and returned.
            return targetJson;

            });
        }
    }
}
