/*
 * Builds an IDKJSONInitPattern from two delegates that reset a dynamic JSON pattern in place and
 * return it. The single-port delegate copies Default into Current for one port, and the all-ports
 * delegate does so for every parameter; each then sets Link Current to 1.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

class IDKJSONInitPatternBitmapBackgroundColor
{

    public static IDKJSONInitPattern Create()
    {

        Func<string, int, dynamic, dynamic> JSONInitPatternSingleColor = (url, port, json) =>
        {
            // Only Number entries 0 to 2 are reset, so any later entry keeps its Current for this
            // port.
            json.Number[0].Param[port].Current = json.Number[0].Param[port].Default;
            json.Number[1].Param[port].Current = json.Number[1].Param[port].Default;
            json.Number[2].Param[port].Current = json.Number[2].Param[port].Default;


            json.Link.Param[port].Current = 1;
            return json;
        };

        Func<string, dynamic, dynamic> JSONInitAllPortsPatternSingleColor = (url, json) =>
        {
            Action<dynamic> setDefaultAction = (dynamic param) => {
                param.Current = param.Default;
            };

            Action<dynamic> setAttributesAction = (dynamic number) =>
            {

                DynamicHelper.ForEach(number.Param, setDefaultAction);

            };

            Action<dynamic> setLinkAction = (dynamic param) =>
            {
                param.Current = 1;
            };


            // Unlike the single-port delegate, this walks every Number entry and every port.
            DynamicHelper.ForEach(json.Number, setAttributesAction);
            DynamicHelper.ForEach(json.Link.Param, setLinkAction);


            return json;
        };

        IDKJSONInitPattern IDKJSONInitInitPatternSingleColor = new IDKJSONInitPattern(JSONInitPatternSingleColor, JSONInitAllPortsPatternSingleColor);

        return IDKJSONInitInitPatternSingleColor;
    }
}
