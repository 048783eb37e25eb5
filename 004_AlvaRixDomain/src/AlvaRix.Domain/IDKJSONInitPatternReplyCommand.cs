/*
 * Builds an IDKJSONInitPattern from two delegates: one for the set path, which takes url, port and
 * a dynamic json, and one for the response path, which takes url and json. Both reset the same
 * fields on the json object in the same way and return that same object.
 */
using AlvaRix.Utilities;
using System;
using System.Linq;



namespace AlvaRix.Domain
{
    /// <summary>
    /// <para>BRIVIRIO 펨웨어 응답 값</para>
    /// </summary>
    internal class IDKJSONInitPatternReplyCommand 
    {
        // 파라멘터에 같이 쏘이는 json 매개변수는 개별 param에 넣어준다.
        public static IDKJSONInitPattern Create()
        {
            // 실제 처리 이벤트 + 증폭기가 처리할 명령 
            Func<string, int, dynamic, dynamic> setAction = (url, port, json) =>
            {
                // Copies each parameter's Default into its Current; DynamicHelper.ForEach applies
                // it to every PjLinkCommand parameter.
                Action<dynamic> work = (param) => {

                    param.Current = param.Default;
                };

                json.Memo.Param.Current = "";
                json.Process.Param.Current = 1;

                json.InputMode.Param.Current = json.InputMode.Param.Default;

                json.Data.Length.Param.Current = json.Data.Length.Param.Default;
                // Joining 30 copies of "20" with no separator gives a 60-character string
                // "2020…20".
                json.Data.Param.Current = string.Join("", Enumerable.Repeat("20", 30));

                DynamicHelper.ForEach(json.PjLinkCommand.Param, work);

                return json;
            };


            // 클라이언트 응답 처리 이벤트
            Func<string, dynamic, dynamic> resAction = (url, json) =>
            {


                Action<dynamic> work = (param) => {

                    param.Current = param.Default;

                };

                json.Memo.Param.Current = "";
                json.Process.Param.Current = 1;

                json.InputMode.Param.Current = json.InputMode.Param.Default;

                json.Data.Length.Param.Current = json.Data.Length.Param.Default;
                // Same 60-character fill as the set path, so both delegates leave Data identical.
                json.Data.Param.Current = string.Join("", Enumerable.Repeat("20", 30));

                DynamicHelper.ForEach(json.PjLinkCommand.Param, work);


                return json;
            };


            // The set delegate goes first and the response delegate second.
            return new IDKJSONInitPattern(setAction, resAction);
        }

    }
}
