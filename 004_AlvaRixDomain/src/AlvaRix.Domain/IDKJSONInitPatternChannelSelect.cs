/*
 * Builds an IDKJSONInitPattern from two delegates that reset a dynamic JSON pattern's current
 * values, one for a single port and one for all ports. Both delegates first relabel the input and
 * output entries, then write Current values, and return the same json object they modified.
 */
using Newtonsoft.Json.Linq;
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONInitPatternChannelSelect
    {
        public static IDKJSONInitPattern Create()
        {
            Func<string, int, object, object> initCurrentValue = new Func<string, int, object, object>(InitCurrentValue);//패턴에 포트별로 전류 입력하기.
            Func<string, object, object> initCurrentValueAllPort = new Func<string, object, object>(InitCurrentValueAllPort);//패턴에 전류 전류 입력하기.
            return new IDKJSONInitPattern(initCurrentValue, initCurrentValueAllPort);
        }
        private static object InitCurrentValue(string url, int port, dynamic json) 
        {
            #region JSON IN/OUT 추가 부분
            int e = json.Input.Data.Count;
            // The loop stops at e - 2, so the last input entry keeps its name; with 5 entries,
            // indices 0 to 3 become IN1 to IN4.
            for (int i = 0; i <= e - 2; i++) 
            {
                json.Input.Data[i].name = ("IN" + (i + 1));
            }
            int outputCount = json.Output.Data.Count;
            // Only even-indexed outputs are named; with 6 entries, indices 0, 2 and 4 become OUT1
            // to OUT3.
            for (int i = 0; i <= outputCount / 2 - 1; i++) 
            {
                json.Output.Data[2 * i].name = ("OUT" + (i + 1));
            }
            #endregion

            // port indexes both Param_Video and Param_Audio, so it must be in range for both
            // arrays.
            json.Output.Param_Video[port].Current = json.Output.Param_Video[port].Default;

            json.Output.Param_Audio[port].Current = json.Output.Param_Audio[port].Default;
            return json;
        }
        private static object InitCurrentValueAllPort(string url, dynamic json) 
        {
            #region JSON IN/OUT 추가 부분
            int e = json.Input.Data.Count;
            for (int i = 0; i <= e - 2; i++) 
            {
                json.Input.Data[i].name = ("IN" + (i + 1));
            }
            int outputCount = json.Output.Data.Count;
            for (int i = 0; i <= outputCount / 2 - 1; i++) 
            {
                json.Output.Data[2 * i].name = ("OUT" + (i + 1));
            }
            #endregion
            Action<object> arrInputActionVideo = delegate (dynamic param) { param.Current = param.Default; };
            Action<object> arrInputActionAudio = delegate (dynamic param) { param.Current = "blk"; };

            DynamicHelper.ForEach(json.Output.Param_Video, arrInputActionVideo);

            // Audio parameters are reset with the same Default-copying action as video.
            DynamicHelper.ForEach(json.Output.Param_Audio, arrInputActionVideo);

            // The "blk" action is applied only to the FN parameters.
            DynamicHelper.ForEach(json.FN.Param, arrInputActionAudio);

            DynamicHelper.ForEach(json.Window.Param, arrInputActionVideo);

            return json;
        }
    }
}
