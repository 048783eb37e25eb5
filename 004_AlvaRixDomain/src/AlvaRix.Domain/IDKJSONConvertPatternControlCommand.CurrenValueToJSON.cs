using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand
    {
        /// <summary>
        /// Copies each command's current value into the matching field of jsonData. Returns
        /// defaultJson if the second CommandButton id is met, otherwise jsonData.
        /// </summary>
        private static object CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, object defaultJson)
        {
            var command_ids = propertyData.Command_id;
            var CurrentValues = propertyData.CurrentValue;

            // Command_id and CurrentValue are read as parallel arrays, so CurrentValue must have
            // at least as many entries.
            for (int i = 0; i <= command_ids.Length - 1; ++i)
            {
                // The lambda reads i when it is called, so it is only valid within this iteration.
                Func<dynamic, bool> extractionFunc = data =>
                {
                    return data.id == command_ids[i];
                };


                TrySetMemo(jsonData, command_ids[i], CurrentValues[i]);
                IDKJSONHelper.TrySetIndexToJson(jsonData.Port.Data, extractionFunc, ref jsonData.Port.Param.Current);

                int delayIndex = DynamicHelper.ForIndex(jsonData.Delay.Data, extractionFunc);
                if (0 <= delayIndex)
                {
                    jsonData.Delay.Param.Current = int.Parse(CurrentValues[i]);

                }
                int rs232cIndex = DynamicHelper.ForIndex(jsonData.RS232CLAN.Data, extractionFunc);
                if (0 <= rs232cIndex)
                {
                    // RS232CLAN keeps one Param per Data entry, so the found index selects the
                    // Param.
                    jsonData.RS232CLAN.Param[rs232cIndex].Current = int.Parse(CurrentValues[i]);

                }
                IDKJSONHelper.TrySetIndexToJson(jsonData.InputMode.Data, extractionFunc, ref jsonData.InputMode.Param.Current);

                if (jsonData.Data.Length.Data.id == command_ids[i])
                {
                    jsonData.Data.Length.Param.Current = int.Parse(CurrentValues[i]);
                    // The data value sits two entries before the length id when InputMode is "0",
                    // otherwise one. For example, length at 5 gives value at 3 or 4. InputMode
                    // must already be set, and i below the offset gives a negative index.
                    int valueIndex = jsonData.InputMode.Param.Current.ToString() == "0" ? i - 2 : i - 1;
                    jsonData.Data.Param.Current = CurrentValues[valueIndex];
                }

                IDKJSONHelper.TrySetIndexToJson(jsonData.PjLinkCommand.Data, extractionFunc, ref jsonData.PjLinkCommand.Param[0].Current);

                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Mode.Data, extractionFunc, ref jsonData.ReplyDisplay.Mode.Param[0].Current);

                IDKJSONHelper.TrySetIndexToJson(jsonData.ReplyDisplay.Delimiter.Data, extractionFunc, ref jsonData.ReplyDisplay.Delimiter.Param.Current);

                if ("REPLY_LIST" == command_ids[i])
                {
                    var tmpData = CurrentValues[i];
                    // Each character is one digit. For example, "101" sets 1, 0, 1.
                    for(int current = 0; current <= jsonData.ReplyDisplay.ReplyCheck.Param.Current.Count - 1; current += 1)
                    {
                        jsonData.ReplyDisplay.ReplyCheck.Param.Current[current] = int.Parse(tmpData[current].ToString());
                    }
                }

                int timeoutIndex = DynamicHelper.ForIndex(jsonData.TimeOut.Data, extractionFunc);
                if (0 <= timeoutIndex)
                {
                    jsonData.TimeOut.Param[0].Current = int.Parse(CurrentValues[i]);
                }

                int retryIndex = DynamicHelper.ForIndex(jsonData.Retry.Data, extractionFunc);
                if (0 <= retryIndex)
                {
                    jsonData.Retry.Param[0].Current = int.Parse(CurrentValues[i]);
                }

                int intervalIndex = DynamicHelper.ForIndex(jsonData.Interval.Data, extractionFunc);
                if (0 <= intervalIndex)
                {
                    jsonData.Interval.Param[0].Current = int.Parse(CurrentValues[i]);
                }
                IDKJSONHelper.TrySetIndexToJson(jsonData.RetryOver.Data, extractionFunc, ref jsonData.RetryOver.Param[0].Current);


                TrySetContactClosure(jsonData, command_ids, CurrentValues, i, extractionFunc);
                TrySetCEC(jsonData, command_ids[i], CurrentValues[i]);

                IDKJSONHelper.TrySetIndexToJson(jsonData.CECError.Data, extractionFunc, ref jsonData.CECError.Param[0].Current);
                

                // Ids after this one are not processed.
                if (jsonData.CommandButton.Data[1].id == command_ids[i])
                {
                    return defaultJson;
                }
            }
            return jsonData;
        }
    }
}
