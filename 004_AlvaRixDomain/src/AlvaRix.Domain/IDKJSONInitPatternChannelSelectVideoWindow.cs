/*
 * Builds an IDKJSONInitPattern from two static initializers that rewrite a dynamic JSON channel
 * description in place and return it. Both first label input and output data entries the same way.
 * One then sets the video and audio selection of a single output port. The other sets fixed values
 * for output ports 0 to 3, the FN parameters and window parameters 0 to 3.
 */
using System;
using BRIVIRIO;
using AlvaRix.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternChannelSelectVideoWindow
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, Object, Object> currentInfoValFunc = InitCurrentValue;
            Func<string, Object, Object> currentInfoValAllFunc = InitCurrentValueAllPort;

            
            return new IDKJSONInitPattern(currentInfoValFunc, currentInfoValAllFunc);
        }

        /// <summary>
        /// Port is a zero-based index, and its video and audio Current both become port + 1, so
        /// port 2 yields 3.
        /// </summary>
        private static Object InitCurrentValue(string url, int port, dynamic json)
        {
            int numberOfInput = json.Input.Data.Count;

            // Every input entry except the last is named: with 5 entries, indices 0 to 3 become
            // IN1 to IN4, and zero or one entry names none.
            for(int i = 0; i <= numberOfInput - 2; i++)
            {
                json.Input.Data[i].name = "IN" + (i + 1);
            }

            int numberOfOutput = json.Output.Data.Count;
            // Only even-indexed output entries are named: with 8 entries, indices 0, 2, 4 and 6
            // become OUT1 to OUT4, and with 7, integer division gives OUT1 to OUT3.
            for(int i = 0; i <= numberOfOutput / 2 - 1; i++)
            {
                json.Output.Data[i*2].name = "OUT" + (i + 1);
            }

            json.Output.Param_Video[port].Current = port + 1;
            json.Output.Param_Audio[port].Current = port + 1;


            return json;
        }

        private static Object InitCurrentValueAllPort(string url, dynamic json)
        {
            int numberOfInput = json.Input.Data.Count;

            for (int i = 0; i <= numberOfInput - 2; i++)
            {
                json.Input.Data[i].name = "IN" + (i + 1);
            }

            int numberOfOutput = json.Output.Data.Count;
            for (int i = 0; i <= numberOfOutput / 2 - 1; i++)
            {
                json.Output.Data[i * 2].name = "OUT" + (i + 1);
            }

            // This lambda sets Current to the string "blk" rather than a number, and it is passed
            // with json.FN.Param to DynamicHelper.ForEach.
            Action<dynamic> initValueFunc = (param) =>
            {
                param.Current = "blk";
            };

            // Output i gets video i + 1, but only output 0 gets audio 1, while outputs 1 to 3 get
            // audio 255.
            json.Output.Param_Video[0].Current = 1;
            json.Output.Param_Audio[0].Current = 1;

            json.Output.Param_Video[1].Current = 2;
            json.Output.Param_Audio[1].Current = 255;

            json.Output.Param_Video[2].Current = 3;
            json.Output.Param_Audio[2].Current = 255;

            json.Output.Param_Video[3].Current = 4;
            json.Output.Param_Audio[3].Current = 255;


            AlvaRix.Utilities.DynamicHelper.ForEach(json.FN.Param, initValueFunc);

            json.Window.Param[0].Current = 1;
            json.Window.Param[1].Current = 1;

            json.Window.Param[2].Current = 1;
            json.Window.Param[3].Current = 1;


            return json;
        }
    }
}
