/*
 * Builds an IDKJSONInitPattern from two delegates that reset a dynamic JSON object in place and
 * return it. Toggle, StartUp and InvalidDuration take their Default values, and each element of
 * the PlaneA and PlaneB link Current arrays becomes zero. The second delegate calls the first with
 * port 0.
 */
using System;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternCommandLink
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> initCurrenValueMethod = (string url, int port, dynamic json) =>
            {
                // Member access is dynamic, so a missing path fails only at runtime.
                json.Toggle.Param.Current = json.Toggle.Param.Default;

                json.StartUp.Param.Current = json.StartUp.Param.Default;

                int count;
                // With Count 3, indices 0, 1 and 2 are zeroed; Count 0 skips the loop.
                count = json.LinkSetting.PlaneA.Param.Current.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    json.LinkSetting.PlaneA.Param.Current[i] = 0;
                }

                count = json.LinkSetting.PlaneB.Param.Current.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    json.LinkSetting.PlaneB.Param.Current[i] = 0;
                }

                json.InvalidDuration.Param.Current = json.InvalidDuration.Param.Default;
                return json;
            };

            Func<string, dynamic, dynamic> e = (string url, dynamic json) => initCurrenValueMethod(url, 0, json);

            return new IDKJSONInitPattern(initCurrenValueMethod, e);
        }
    }
}
