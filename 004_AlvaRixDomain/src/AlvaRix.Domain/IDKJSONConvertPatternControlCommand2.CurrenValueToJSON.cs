/*
 * Copies a property's parallel command-ID and current-value arrays into a dynamic JSON command
 * template, one pair per pass. Each pass builds a predicate matching Data entries by id, then
 * checks every template section (port, delay, RS232C/LAN, input mode, data length, PJLink, reply
 * display, timeout, retry, interval, contact closure, CEC) and writes the value wherever the ID
 * matches. The template is changed in place and returned, except that an ID equal to the second
 * CommandButton entry's id makes the method return defaultJson instead.
 */
using BRIVIRIO;
using System;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using Microsoft.CSharp.RuntimeBinder;

using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    /// <summary>
    /// BRIVIRIO JSON 데이터를 컨버팅 후 배열 형태의 파라미터 정보 데이터로 변경해준다.
    /// </summary>
    internal partial class IDKJSONConvertPatternControlCommand2
    {

        private static object CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, object defaultJson)
        {
            var commandID = propertyData.Command_id;
            var currentValue = propertyData.CurrentValue;

            // commandID and currentValue are read as parallel arrays, so currentValue needs at
            // least as many entries as commandID.
            for (var i = 0; i <= commandID.Length - 1; i++)
            {
                // Rebuilt each pass so every lookup below compares Data entries' id against the ID
                // of this pass.
                Func<dynamic, bool> isOK = (data =>
                {
                    return data.id == commandID[i];
                });

                TrySetMemo(jsonData, commandID[i], currentValue[i]);

                object current = jsonData.Port.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.Port.Data, isOK, ref current);

                int delayIndex = DynamicHelper.ForIndex(jsonData.Delay.Data, isOK);
                if (delayIndex >= 0)
                {
                    // int.Parse throws on a non-numeric value, which ends the whole conversion.
                    jsonData.Delay.Param.Current = int.Parse(currentValue[i]);
                }

                /*
                 RS232C, USB, 시리얼 주로 사용 하는 Param
                */
                int result = DynamicHelper.ForIndex(jsonData.RS232CLAN.Data, isOK);
                if (result >= 0)
                {
                    // Unlike Delay's single Param, RS232CLAN keeps one Param per Data entry, so
                    // the matched position picks the slot.
                    jsonData.RS232CLAN.Param[result].Current = int.Parse(currentValue[i]);
                }

                current = jsonData.InputMode.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.InputMode.Data, isOK, ref current);

                if (jsonData.Data.Length.Data.id == commandID[i])
                {
                    jsonData.Data.Length.Param.Current = int.Parse(currentValue[i]);

                    // The payload sits one or two slots before the length ID, depending on the
                    // input mode already written. Example: length ID at i = 5 with mode "0" reads
                    // currentValue[3]; other modes read currentValue[4].
                    int valueIndex = jsonData.InputMode.Param.Current.ToString() == "0" ? i - 2 : i - 1;
                    jsonData.Data.Param.Current = currentValue[valueIndex];
                }

                // PJLInk command cell.
                current = jsonData.PjLinkCommand.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.PjLinkCommand.Data, isOK, ref current);

                current = jsonData.ReplyDisplay.Mode.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Mode.Data, isOK, ref current);

                current = jsonData.ReplyDisplay.Delimiter.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Delimiter.Data, isOK, ref current);

                // REPLY_LIST 
                if ("REPLY_LIST" == commandID[i])
                {
                    var arrayCurrentValue = currentValue[i];

                    for (var j = 0; j <= jsonData.ReplyDisplay.ReplyCheck.Param.Current.Count - 1; j++)
                    {
                        // One entry is parsed per ReplyCheck slot, so the value needs at least
                        // that many elements; each element's text becomes one int, so elements
                        // must be numeric.
                        jsonData.ReplyDisplay.ReplyCheck.Param.Current[j] = int.Parse(arrayCurrentValue[j].ToString());
                    }
                }

                /*
                 COMMAND WAIT 2 자리가 TimeOut 이며, 두번째 자리가 Retry 입니다.
                 */
                int timeOutIndex = DynamicHelper.ForIndex(jsonData.TimeOut.Data, isOK);
                if (timeOutIndex >= 0)
                {
                    jsonData.TimeOut.Param[0].Current = int.Parse(currentValue[i]);
                }

                int retryIndex = DynamicHelper.ForIndex(jsonData.Retry.Data, isOK);
                if (retryIndex >= 0)
                {
                    jsonData.Retry.Param[0].Current = int.Parse(currentValue[i]);
                }

                /*
                 GENERAL COMMON INFORMATION  정보 
                 */
                int intervalIndex = DynamicHelper.ForIndex(jsonData.Interval.Data, isOK);
                if (intervalIndex >= 0)
                {
                    jsonData.Interval.Param[0].Current = int.Parse(currentValue[i]);
                }

                current = jsonData.RetryOver.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.RetryOver.Data, isOK, ref current);

                // Gets the full arrays and the index, not one pair, so it can read entries other
                // than the current one.
                TrySetContactClosure(jsonData, commandID, currentValue, i);

                TrySetCEC(jsonData, commandID[i], currentValue[i]);

                current = jsonData.CECError.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.CECError.Data, isOK, ref current);

                // Returning here skips every remaining ID.
                if (jsonData.CommandButton.Data[1].id == commandID[i])
                {
                    return defaultJson;
                }
            }

            return jsonData;
        }
    }
}
