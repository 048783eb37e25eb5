/*
 * Builds an init pattern whose methods set the Current of the Type, Time and
 * IlluminateCommandButton parameters to their Default on the JSON they are given, and return that
 * same object.
 */
namespace AlvaRix.Domain
{
    using System;

    internal class IDKJSONInitPatternCommandExcuteButton
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = (string url, int port, dynamic json) =>
            {
                json.Type.Param.Current = json.Type.Param.Default;

                json.Time.Param.Current = json.Time.Param.Default;

                json.IlluminateCommandButton.Param.Current = json.IlluminateCommandButton.Param.Default;

                return json;
            };

            // Does the same reset, passing port 0; neither method uses url or port.
            Func<string, dynamic, dynamic> initAllValueMethod = (string url, dynamic json) => initCurrenValueMethod(url, 0, json);

            return new IDKJSONInitPattern(initCurrenValueMethod, initAllValueMethod);
        }
    }
}
