/*
 * Builds an init pattern whose two callbacks set bitmap parameter values to their Default, one for
 * a single port and one for every parameter, each returning the JSON it changed.
 */
namespace AlvaRix.Domain
{
    using AlvaRix.Utilities;

    using System;

    internal class IDKJSONInitPatternBitmapInputAssign
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, dynamic, dynamic> handler = (url, port, json) =>
            {
                // The port picks the Param entry; with three Current entries, slots 0 to 2 all get
                // Default, and an empty list stays unchanged.
                int count = json.Bitmap.Param[port].Current.Count;

                for (int i = 0; i <= count - 1; i++)
                {
                    json.Bitmap.Param[port].Current[i] = json.Bitmap.Param[port].Default;
                }

                return json;
            };

            Func<string, dynamic, dynamic> receive = (url, json) =>
            {
                // Same reset as the handler, run for each parameter instead of one port.
                DynamicHelper.ForEach(json.Bitmap.Param, (Action<dynamic>)((param) =>
                {
                    int count = param.Current.Count;

                    for (int i = 0; i <= count - 1; i++)
                    {
                        param.Current[i] = param.Default;
                    }
                }));

                return json;
            };

            return new IDKJSONInitPattern(handler, receive);
        }
    }
}
