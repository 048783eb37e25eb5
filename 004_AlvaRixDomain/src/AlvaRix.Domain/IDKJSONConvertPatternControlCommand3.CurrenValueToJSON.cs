/*
 * Copies a device's current command values into a dynamic JSON template, one command ID at a time.
 * The Command_id and CurrentValue arrays are walked as parallel arrays. For each ID, each section
 * of the template (memo, port, delay, RS-232C/LAN, input mode, data, PJLink, reply display,
 * timeout, retry, interval, retry-over, contact closure, CEC) checks whether the ID is one of its
 * own, and if so takes the value, often parsed as an int. The template is changed in place and
 * returned, unless an ID matches the second CommandButton entry.
 */
using System;
using BRIVIRIO;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using AlvaRix.Utilities;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using BRIVIRIO.Product;


namespace AlvaRix.Domain
{
    //이미 있는 그룹 명령어로 java단에서 제어 데이터 전송시 사용되는 데이터 변환 Class
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        private static object? CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, object? defaultJson)
        {
           
            var exeIDs = propertyData.Command_id;
            var exeValue = propertyData.CurrentValue;

            // The ID at position i pairs with the value at the same position in exeValue.
            for (int i = 0; i <= exeIDs.Length - 1; i++)
            {
                // Each section below matches the current ID against the id fields of its Data
                // entries.
                Func<dynamic, bool> comparisonForJsonValue = data => data.id == exeIDs[i];

                TrySetMemo(jsonData, exeIDs[i], exeValue[i]);

                object currentValue = jsonData.Port.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.Port.Data, comparisonForJsonValue, ref currentValue);

                int delayIndex = DynamicHelper.ForIndex(jsonData.Delay.Data, comparisonForJsonValue);
                if (0 <= delayIndex)
                {
                    // Delay keeps one Param, so the matching index only decides whether to write.
                    jsonData.Delay.Param.Current = int.Parse(exeValue[i]);
                }

                int rs232cLanIndex = DynamicHelper.ForIndex(jsonData.RS232CLAN.Data, comparisonForJsonValue);
                if (0 <= rs232cLanIndex)
                {
                    // RS-232C/LAN has one Param per Data entry, so the value goes to the slot at
                    // the matching index.
                    jsonData.RS232CLAN.Param[rs232cLanIndex].Current = int.Parse(exeValue[i]);
                }

                //입력 전환
                currentValue = jsonData.InputMode.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.InputMode.Data, comparisonForJsonValue, ref currentValue);

                if (jsonData.Data.Length.Data.id == exeIDs[i])
                {
                    jsonData.Data.Length.Param.Current = int.Parse(exeValue[i]);

                    // The data payload sits just before the length entry in the ID order, and one
                    // step further back when input mode is "0". For example, with the length at i
                    // = 5 and mode "0", the payload is exeValue[3]; otherwise it is exeValue[4].
                    int dataValueIndex = jsonData.InputMode.Param.Current.ToString() == "0" ? i - 2 : i - 1;
                    jsonData.Data.Param.Current = exeValue[dataValueIndex];
                }

                currentValue = jsonData.PjLinkCommand.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.PjLinkCommand.Data, comparisonForJsonValue, ref currentValue);

                currentValue = jsonData.ReplyDisplay.Mode.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Mode.Data, comparisonForJsonValue, ref currentValue);

                currentValue = jsonData.ReplyDisplay.Delimiter.Param.Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Delimiter.Data, comparisonForJsonValue, ref currentValue);

                if ("REPLY_LIST" == exeIDs[i])
                {
                    string replyList = exeValue[i];
                    // The reply list is a string of single digits, one per ReplyCheck slot. For
                    // example, "101" sets the slots to 1, 0 and 1.
                    for (int replyIndex = 0; replyIndex <= jsonData.ReplyDisplay.ReplyCheck.Param.Current.Count - 1; replyIndex++)
                    {
                        jsonData.ReplyDisplay.ReplyCheck.Param.Current[replyIndex] = int.Parse(replyList[replyIndex].ToString());
                    }
                }

                int timeOutIndex = DynamicHelper.ForIndex(jsonData.TimeOut.Data, comparisonForJsonValue);
                if (0 <= timeOutIndex)
                {
                    jsonData.TimeOut.Param[0].Current = int.Parse(exeValue[i]);
                }

                int retryIndex = DynamicHelper.ForIndex(jsonData.Retry.Data, comparisonForJsonValue);
                if (0 <= retryIndex)
                {
                    jsonData.Retry.Param[0].Current = int.Parse(exeValue[i]);
                }

                int intervalIndex = DynamicHelper.ForIndex(jsonData.Interval.Data, comparisonForJsonValue);
                if (0 <= intervalIndex)
                {
                    jsonData.Interval.Param[0].Current = int.Parse(exeValue[i]);
                }

                currentValue = jsonData.RetryOver.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.RetryOver.Data, comparisonForJsonValue, ref currentValue);

                // The whole arrays and the index are passed on, so this helper can read entries
                // next to the current one.
                TrySetContactClosure(jsonData, exeIDs, exeValue, i, comparisonForJsonValue);

                TrySetCEC(jsonData, exeIDs[i], exeValue[i]);

                currentValue = jsonData.CECError.Param[0].Current;
                IDKJSONHelper.TrySetIndexToJson(jsonData.CECError.Data, comparisonForJsonValue, ref currentValue);

                // A match here stops the loop early and discards the filled template, so later IDs
                // are not applied.
                if (jsonData.CommandButton.Data[1].id == exeIDs[i])
                {
                    return defaultJson;
                }
            }
            // No ID matched the CommandButton entry, so the filled template itself is returned.
            return jsonData;
        }
    }
}
