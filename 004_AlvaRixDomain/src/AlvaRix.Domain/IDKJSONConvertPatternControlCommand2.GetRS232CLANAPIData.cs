/*
 * Turns a dynamic JSON description of an RS-232C/LAN command into a property-API payload. It reads
 * the delay, the active RS232CLAN items, the input mode, the data, the reply-display settings and
 * the timeout/retry values, and pairs each value with its id. The caller passes the memo and port
 * pairs in directly. The result is two parallel arrays tagged "COMMAND_REGISTER_EDIT".
 */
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
            // Members are bound at runtime, so a missing JSON member or a non-string Current
            // throws here rather than failing at compile time.
            string delay_value = jsonData.Delay.Param.Current;

            int data_count = jsonData.RS232CLAN.Data.Count;
            int param_count = jsonData.RS232CLAN.Param.Count;
            // Only indexes present in both lists are read, so 5 Data entries and 3 Param entries
            // give 3 iterations.
            int canprocess_count = Math.Min(data_count, param_count);

            List<string> nameList = new List<string>();
            List<string> valueList = new List<string>();

            for (int i = 0; i < canprocess_count; i++)
            {
                // Comparing with != true skips entries whose active is false or null, and an
                // item's name and value are always added together or not at all.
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

            // Reply-check entries are joined with no separator, so ["A","B"] becomes "AB" and an
            // empty list leaves "".
            foreach (string item in jsonData.ReplyDisplay.ReplyCheck.Param.Current)
            {
                callback += item;
            }
            string timeout = jsonData.TimeOut.Param[0].Current;
            string retry = jsonData.Retry.Param[0].Current;
            string interval = jsonData.Interval.Param[0].Current;
            string retryover = jsonData.RetryOver.Param[0].Current;

            string delay_name = jsonData.Delay.Data[0].id;
            // The Current values are string indexes into the Data arrays, so input_mode "1"
            // selects InputMode.Data[1].id; non-numeric text makes int.Parse throw.
            string key = jsonData.InputMode.Data[int.Parse(input_mode)].id;
            string length_name = jsonData.Data.Length.Data.id;
            string reply_mode_name = jsonData.ReplyDisplay.Mode.Data[int.Parse(reply_mode)].id;
            string reply_delim_name = jsonData.ReplyDisplay.Delimiter.Data[int.Parse(reply_delim)].id;
            string reply_delim_data_name = jsonData.ReplyDisplay.DelimiterData.Data.id;
            string timeout_name = jsonData.TimeOut.Data[0].id;
            string retry_name = jsonData.Retry.Data[0].id;
            string interval_name = jsonData.Interval.Data[0].id;
            string retryover_name = jsonData.RetryOver.Data[0].id;

            // Position n in ids must match position n in values, so any id added here needs its
            // value added at the same place below.
            List<string> ids = new List<string>();
            List<string> values = new List<string>();
            ids.Add(memoID);
            ids.Add(portID);
            ids.Add(delay_name);
            ids.AddRange(nameList);
            ids.Add(key);
            ids.Add("ASCII_DATAAREA_HIDE");
            ids.Add("HEX_DATAAREA_HIDE");
            ids.Add(length_name);
            ids.Add(reply_mode_name);
            ids.Add(reply_delim_name);
            ids.Add(reply_delim_data_name);
            ids.Add("REPLY_LIST");
            ids.Add(timeout_name);
            ids.Add(retry_name);
            ids.Add(interval_name);
            ids.Add(retryover_name);
            ids.Add("COMMAND_BUTTON_SAVE");

            values.Add(memoCurrentValue);
            values.Add(portCurrentValue);
            values.Add(delay_value);
            values.AddRange(valueList);
            values.Add(input_mode);
            // The same data text fills both the ASCII and HEX data-area entries, matching the two
            // HIDE ids.
            values.Add(data_value);
            values.Add(data_value);
            values.Add(data_length);
            values.Add(reply_mode);
            values.Add(reply_delim);
            values.Add(reply_delim_data);
            values.Add(callback);
            values.Add(timeout);
            values.Add(retry);
            values.Add(interval);
            values.Add(retryover);
            // This "1" pairs with COMMAND_BUTTON_SAVE, the last id.
            values.Add("1");

            // ToArray copies the lists, so the result holds fixed snapshots of the ids and values.
            BRIVIRIOPropertyAPIData result = new BRIVIRIOPropertyAPIData(
                ids.ToArray()
                , values.ToArray()
                , "COMMAND_REGISTER_EDIT"
                , false
            );

            return result;
        }
    }
}
