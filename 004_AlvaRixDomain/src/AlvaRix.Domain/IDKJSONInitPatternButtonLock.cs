/*
 * Builds an IDKJSONInitPattern whose delegates change a dynamic JSON object in place and return
 * it: the first Button parameter's Current becomes 0, and DynamicHelper.ForEach applies a callback
 * setting Current to 1 over json.Target.Param.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

#pragma warning disable CS1591 // Disable warning for missing XML comment

/// <summary>
/// Target button with lock control function
/// </summary>
internal class IDKJSONInitPatternButtonLock
{
    public static IDKJSONInitPattern Create()
    {
        Func<string, int, dynamic, dynamic> initCurrenValueMethod = (url, port, json) =>
        {
            json.Button.Param[0].Current = 0;
            
            Action<dynamic> forEach = (param) =>
            {
                param.Current = 1;
            };
            DynamicHelper.ForEach(json.Target.Param, forEach);

            return json;
        };

        Func<string, dynamic, dynamic> initFunction = (url, json) =>
        {
            // Forwards url and json with the port fixed at 0.
            return initCurrenValueMethod(url, 0, json);
        };

        return new(initCurrenValueMethod, initFunction);
    }
}
