using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand2
    {
        private static BRIVIRIOPropertyAPIData GetRS232CLANAPIData(dynamic jsonData
        , string memoID, string memoCurrentValue
        , string portID, string portCurrentValue
        , Func<object> getReplyCheckJsonFunc)
        {
            string former_id = jsonData.Delay.Param.Current;

            int data_count = jsonData.RS232CLAN.Data.Count;
            int param_count = jsonData.RS232CLAN.Param.Count;
            int canprocess_count = Math.Min(data_count, param_count);

            List<string> nameList = new List<string>();
            List<string> valueList = new List<string>();

            for (int i = 0; i < canprocess_count; i++)
            {
                if (jsonData.RS232CLAN.Data[i].active != true)
                {
                    continue;
                }

                string itemValue = jsonData.RS232CLAN.Param[i].Current;
                string itemName = jsonData.RS232CLAN.Data[i].id;
                nameList.Add(itemName);
                valueList.Add(itemValue);
            }

            string input_mode = jsonData.InputMode.Param.Current;
            string data_value = jsonData.Data.Param.Current;
            string data_length = jsonData.Data.Length.Param.Current;
            string reply_mode = jsonData.ReplyDisplay.Mode.Param[0].Current;
            string reply_delim = jsonData.ReplyDisplay.Delimiter.Param.Current;
            string reply_delim_data = jsonData.ReplyDisplay.DelimiterData.Param.Current;
            string callback = "";

            foreach (string item in jsonData.ReplyDisplay.ReplyCheck.Param.Current)
            {
                callback += item;
            }
            string timeout = jsonData.TimeOut.Param[0].Current;
            string retry = jsonData.Retry.Param[0].Current;
            string interval = jsonData.Interval.Param[0].Current;
            string retryover = jsonData.RetryOver.Param[0].Current;

            string delay_name = jsonData.Delay.Data[0].id;
            string key = jsonData.InputMode.Data[int.Parse(input_mode)].id;
            string length_name = jsonData.Data.Length.Data.id;
            string reply_mode_name = jsonData.ReplyDisplay.Mode.Data[int.Parse(reply_mode)].id;
            string reply_delim_name = jsonData.ReplyDisplay.Delimiter.Data[int.Parse(reply_delim)].id;
            string reply_delim_data_name = jsonData.ReplyDisplay.DelimiterData.Data.id;
            string timeout_name = jsonData.TimeOut.Data[0].id;
            string retry_name = jsonData.Retry.Data[0].id;
            string interval_name = jsonData.Interval.Data[0].id;
            string retryover_name = jsonData.RetryOver.Data[0].id;

            List<string> cro2 = new List<string>();
            List<string> cra2 = new List<string>();
            cro2.Add(memoID);
            cro2.Add(portID);
            cro2.Add(delay_name);
            cro2.AddRange(nameList);
            cro2.Add(key);
            cro2.Add("ASCII_DATAAREA_HIDE");
            cro2.Add("HEX_DATAAREA_HIDE");
            cro2.Add(length_name);
            cro2.Add(reply_mode_name);
            cro2.Add(reply_delim_name);
            cro2.Add(reply_delim_data_name);
            cro2.Add("REPLY_LIST");
            cro2.Add(timeout_name);
            cro2.Add(retry_name);
            cro2.Add(interval_name);
            cro2.Add(retryover_name);
            cro2.Add("COMMAND_BUTTON_SAVE");

            cra2.Add(memoCurrentValue);
            cra2.Add(portCurrentValue);
            cra2.Add(former_id);
            cra2.AddRange(valueList);
            cra2.Add(input_mode);
            cra2.Add(data_value);
            cra2.Add(data_value);
            cra2.Add(data_length);
            cra2.Add(reply_mode);
            cra2.Add(reply_delim);
            cra2.Add(reply_delim_data);
            cra2.Add(callback);
            cra2.Add(timeout);
            cra2.Add(retry);
            cra2.Add(interval);
            cra2.Add(retryover);
            cra2.Add("1");

            BRIVIRIOPropertyAPIData result = new BRIVIRIOPropertyAPIData(
                cro2.ToArray()
                , cra2.ToArray()
                , "COMMAND_REGISTER_EDIT"
                , false
            );

            return result;
        }
    }
}
