/*
 * Builds an IDKJSONInitPattern like the Function variant, but it walks json.CommandParam.Param and
 * sets each parameter's Current to its Default. The json passed in is changed in place and
 * returned.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class IDKJSONInitPatternFunctionCmdExe
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = 
                (url, port, json) =>
                {
                    Action<dynamic> fc = (param) =>
                    {
                        param.Current = param.Default;
                    };

                    // Because json is dynamic, a missing CommandParam or Param is only caught at
                    // run time, not by the compiler.
                    DynamicHelper.ForEach(json.CommandParam.Param, fc);

                    
                    return json;
                };
             
            Func<string, dynamic, dynamic> instanceGenerateFunction =
                (url, json) => {
                    // Passes port 0, which the init delegate ignores.
                    return initCurrenValueMethod(url, 0, json);
                };
            
            return new IDKJSONInitPattern(initCurrenValueMethod, instanceGenerateFunction);
        }
    }
}
