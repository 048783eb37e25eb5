/*
 * Turns a dynamic JSON description of a control command into a BRIVIRIOPropertyAPIData made of two
 * parallel string arrays: element ids and the values that go with them. Memo, port and delay come
 * first, then one entry per active send row, then input mode, data, reply display, timeout, retry,
 * interval and retry-over settings. Most ids are read from the JSON, and selector ids are looked
 * up by the chosen index. A few ids are fixed strings that reuse or supply values.
 */
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    #region ※ namespace
    #endregion

    #region ■ class IDKJSONConvertPatternControlCommand3
    /// <summary>	 
    /// JSONからAPI用のデータに変換します。	
    /// パターン：制御コマンド
    /// </summary>	 
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        #region □ メソッド
        #region ○ GetRS232CLANAPIData
        /// <summary>
        /// API用のデータを取得します。
        /// </summary>
        /// <param name="jsonData">JSONデータ</param>
        /// <param name="memoID">メモのID</param>
        /// <param name="memoCurrentValue">メモの現在値</param>
        /// <param name="portID">ポートのID</param>
        /// <param name="portCurrentValue">ポートの現在値</param>
        /// <param name="getReplyCheckJsonFunc">返答判断のJSONを取得するメソッド</param>
        /// <returns>API用のデータ</returns>
        private static BRIVIRIOPropertyAPIData GetRS232CLANAPIData(
            dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue, 
            Func<object> getReplyCheckJsonFunc)
        {
            // Delay
            string delayParam = jsonData.Delay.Param.Current;

            // 行数
            int dataCount = jsonData.RS232CLAN.Data.Count;
            int paramCount = jsonData.RS232CLAN.Param.Count;
            // Only rows present in both Data and Param are read, so index i is valid in both
            // lists. For example, 3 Data rows and 2 Param rows give 2.
            var rowsCount = Math.Min(dataCount, paramCount);

            // 送信データ
            var sendDataIDs = new List<string>();
            var sendDataValues = new List<string>();
            for (int i = 0; i <= rowsCount - 1; i++)
            {
                #region 送信データ
                // Any row whose active flag is not true is skipped. Only active rows reach the
                // payload.
                if (jsonData.RS232CLAN.Data[i].active != true)
                {
                    continue;
                }

                string sendDataValue = jsonData.RS232CLAN.Param[i].Current;
                string sendDataID = jsonData.RS232CLAN.Data[i].id;

                // The id and its value are added together, so sendDataIDs and sendDataValues stay
                // index-aligned.
                sendDataIDs.Add(sendDataID);
                sendDataValues.Add(sendDataValue);
                #endregion
            }

            // InputMode
            string inputMode = jsonData.InputMode.Param.Current;

            // Data
            string dataParam = jsonData.Data.Param.Current;
            string dataLengthParam = jsonData.Data.Length.Param.Current;

            // ReplyDisplay
            // Mode
            string replyMode = jsonData.ReplyDisplay.Mode.Param[0].Current;

            #region デリミタ選択
            // Delimiter
            string replyDelimiter = jsonData.ReplyDisplay.Delimiter.Param.Current;
            // DelimiterData
            string replyDelimiterData = jsonData.ReplyDisplay.DelimiterData.Param.Current;
            #endregion

            #region 返答確認
            // ReplyCheck
            string replyCheck = "";
            // Joins the ReplyCheck strings with no separator, so ["A","B"] gives "AB" and an empty
            // list gives "".
            foreach (string item in jsonData.ReplyDisplay.ReplyCheck.Param.Current)
            {
                replyCheck += item;
            }
            #endregion

            // TimeOut
            string timeOut = jsonData.TimeOut.Param[0].Current;
            // Retry
            string retry = jsonData.Retry.Param[0].Current;
            // Interval
            string interval = jsonData.Interval.Param[0].Current;
            // RetryOver
            string retryOver = jsonData.RetryOver.Param[0].Current;

            // ID
            string delayID = jsonData.Delay.Data[0].id;
            // The input mode's Current value is a numeric string used as an index into Data, so
            // "1" selects Data[1].id. Text that is not a number makes int.Parse throw.
            string inputModeID = jsonData.InputMode.Data[int.Parse(inputMode)].id;
            // Length.Data and DelimiterData.Data are read as single objects, not lists, unlike the
            // other sections.
            string dataLengthID = jsonData.Data.Length.Data.id;
            string replyModeID = jsonData.ReplyDisplay.Mode.Data[int.Parse(replyMode)].id;
            string replyDelimiterID = jsonData.ReplyDisplay.Delimiter.Data[int.Parse(replyDelimiter)].id;
            string replyDelimiterDataID = jsonData.ReplyDisplay.DelimiterData.Data.id;
            string timeOutID = jsonData.TimeOut.Data[0].id;
            string retryID = jsonData.Retry.Data[0].id;
            string intervalID = jsonData.Interval.Data[0].id;
            string retryOverID = jsonData.RetryOver.Data[0].id;

            // データ
            var data = new List<string>
                {
                    memoID,
                    portID,
                    delayID,
                };

            // data and value must keep the same order. The id at each position pairs with the
            // value at that position. Each list holds 16 entries plus one per active send row.
            data.AddRange(sendDataIDs);
            data.Add(inputModeID);
            // These two fixed ids are paired with dataParam, which is added twice further down.
            data.Add("ASCII_DATAAREA_HIDE");
            data.Add("HEX_DATAAREA_HIDE");

            data.Add(dataLengthID);
            data.Add(replyModeID);
            data.Add(replyDelimiterID);
            data.Add(replyDelimiterDataID);
            // Paired with the joined replyCheck string.
            data.Add("REPLY_LIST");
            data.Add(timeOutID);
            data.Add(retryID);
            data.Add(intervalID);
            data.Add(retryOverID);
            // Paired with the literal "1" added last to value.
            data.Add("COMMAND_BUTTON_SAVE");

            // 値
            var value = new List<string>
                {
                    memoCurrentValue,
                    portCurrentValue,
                    delayParam,
                };

            value.AddRange(sendDataValues);
            value.Add(inputMode);
            
            // Once for the ASCII data area id and once for the HEX one, matching the two fixed ids
            // in data.
            value.Add(dataParam);

            value.Add(dataParam);

            value.Add(dataLengthParam);

            // ReplyDisplay
            value.Add(replyMode);
            value.Add(replyDelimiter);
            value.Add(replyDelimiterData);
            value.Add(replyCheck);

            value.Add(timeOut);
            value.Add(retry);
            value.Add(interval);
            value.Add(retryOver);
            value.Add("1");

            // Both lists are copied to arrays in their current order, so any entry added to one
            // list needs its partner at the same position in the other.
            return new BRIVIRIOPropertyAPIData(data.ToArray(), value.ToArray(), "COMMAND_REGISTER_EDIT", false);
        }
        #endregion
        #endregion

    }
    #endregion
}
