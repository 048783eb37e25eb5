/*
 * Builds init patterns that copy position and size, plus crop in the first variant, into a display
 * JSON for one port. Each init call fetches values from the supplied getters, then passes them
 * with the port and JSON to link patterns built from the resolution getter. The display function
 * reuses init with port 0, and both return the JSON they were given.
 */
using System;
using System.Reactive.Subjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONInitPatternOutputImageDisp
    {
        public static IDKJSONInitPattern Create(Func<int, ResolutionPixel> getResolutionFunc, Func<dynamic> getPositionFunc, Func<dynamic> getSizeFunc, Func<dynamic> getCropFunc)
        {

            Func<string, int, dynamic, dynamic> init;
            // The getters run on every invocation, so values are read fresh each time rather than
            // captured once when Create runs.
            init = (url, port, json) => {
                dynamic pos = getPositionFunc();
                dynamic size = getSizeFunc();
                dynamic crop = getCropFunc();

                IDKJSONLinkPatternPositionToImageDisp
                    .Create(getResolutionFunc)
                    .LinkMethod(port, pos, json);

                IDKJSONLinkPatternSizeToImageDisp
                    .Create(getResolutionFunc)
                    .LinkMethod(port, size, json);

                IDKJSONLinkPatternCropToImageDisp
                    .Create(getResolutionFunc)
                    .LinkMethod(port, crop, json);

                
                return json;
            };


            Func<string, dynamic, dynamic> disp;
            disp = (url, json) => init(url, 0, json);

            IDKJSONInitPattern result = new IDKJSONInitPattern(init, disp);

            return result;
        }
        public static IDKJSONInitPattern CreateVideoWindowPattern(Func<int, ResolutionPixel> getResolutionFunc, Func<dynamic> getPositionFunc, Func<dynamic> getSizeFunc, Func<dynamic> getCropFunc)
        {

            Func<string, int, dynamic, dynamic> init;
            init = (url, port, json) => {
                dynamic pos = getPositionFunc();
                dynamic size = getSizeFunc();
                dynamic crop = getCropFunc();

                // Unlike Create, these link patterns come from CreateReferResolutionFixed with a
                // fixed argument of 0, and only position and size are linked.
                IDKJSONLinkPatternPositionToImageDisp
                    .CreateReferResolutionFixed(getResolutionFunc, 0)
                    .LinkMethod(port, pos, json);

                IDKJSONLinkPatternSizeToImageDisp
                    .CreateReferResolutionFixed(getResolutionFunc, 0)
                    .LinkMethod(port, size, json);
                
                return json;
            };

            Func<string, dynamic, dynamic> disp;
            // As in Create, display runs init with port 0.
            disp = (url, json) => init(url, 0, json);

            IDKJSONInitPattern result = new IDKJSONInitPattern(init, disp);

            return result;
        }
    }
}
