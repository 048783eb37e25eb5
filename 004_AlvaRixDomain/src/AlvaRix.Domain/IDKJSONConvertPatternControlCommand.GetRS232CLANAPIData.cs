/*
 * Builds the property data for a pattern-control command from a dynamic JSON object.
 * GetRS232CLANAPIData reads each setting's current value and the id of its chosen option. It lays
 * these out as two parallel lists, keys and values, kept in the same order. Only active RS232CLAN
 * entries are added, so the middle of both lists varies in length. The two lists are wrapped with
 * "COMMAND_REGISTER_EDIT" and false into a BRIVIRIOPropertyAPIData.
 */
using System;
using System.Collections.Generic;
using BRIVIRIO.Product;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    /// <summary>
    /// パターン制御型コマンドのコンバート用
    /// </summary>
    internal static partial class IDKJSONConvertPatternControlCommand
    {
     
        /// <summary>
        /// The memo and port ids, with their current values, are passed in and lead both lists.
        /// </summary>
        private static BRIVIRIOPropertyAPIData GetRS232CLANAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue,
            Func<dynamic> getReplyCheckJsonFunc )
        {
            string StringData = jsonData.Delay.Param.Current;

            int rs232ClanCount = jsonData.RS232CLAN.Param.Count;


            var strsDataList = new List<string>();
            var strsKeyList = new List<string>();

            // Keys and values are added together, so skipping an inactive entry drops it from both
            // and the pairs stay aligned. For example, with Count 3 and entry 1 inactive, two keys
            // and two values are added.
            for (int i = 0; i < rs232ClanCount; i++)
            {
                if (jsonData.RS232CLAN.Data[i].active != true)
                {
                    continue;
                }

                string strsData = jsonData.RS232CLAN.Param[i].Current;
                string strsKey = jsonData.RS232CLAN.Data[i].id;

                strsKeyList.Add(strsKey);
                strsDataList.Add(strsData);
            }


            string inputMode = jsonData.InputMode.Param.Current;
            string dataValue = jsonData.Data.Param.Current;
            string dataLength = jsonData.Data.Length.Param.Current;
            string replyMode = jsonData.ReplyDisplay.Mode.Param[0].Current; //応答出力の有効／無効の切り替え
            string delimiter = jsonData.ReplyDisplay.Delimiter.Param.Current; //区切り文字　カンマ、スペース、' '（改行）
            string delimiterData = jsonData.ReplyDisplay.DelimiterData.Param.Current; //区切り文字カンマの時のデータ指定
            string returnData = "";
            // Joins the reply-check strings with no separator, so "1", "0", "1" becomes "101".
            foreach (var dat in jsonData.ReplyDisplay.ReplyCheck.Param.Current)
            {
                string state = (string)dat;
                returnData += state;
            }


            string timeOut = jsonData.TimeOut.Param[0].Current; //応答待ち時間
            string retry = jsonData.Retry.Param[0].Current; //リトライ回数
            string interval = jsonData.Interval.Param[0].Current; //パターン制御命令間隔
            string retryOver = jsonData.RetryOver.Param[0].Current; //エラー発生時の挙動

            string delayKey = jsonData.Delay.Data[0].id;
            // The current values of InputMode, ReplyDisplay.Mode and Delimiter are option indexes,
            // and int.Parse turns each into the position of the Data entry whose id becomes the
            // key. A non-numeric value makes int.Parse throw.
            string inputModeKey = jsonData.InputMode.Data[int.Parse(inputMode)].id;
            string dataLengthKey = jsonData.Data.Length.Data.id;
            string replyModeKey = jsonData.ReplyDisplay.Mode.Data[int.Parse(replyMode)].id;
            string delimiterKey = jsonData.ReplyDisplay.Delimiter.Data[int.Parse(delimiter)].id;
            string delimiterDataKey = jsonData.ReplyDisplay.DelimiterData.Data.id;
            string timeOutKey = jsonData.TimeOut.Data[0].id;
            string retryKey = jsonData.Retry.Data[0].id;
            string intervalKey = jsonData.Interval.Data[0].id;
            string retryOverKey = jsonData.RetryOver.Data[0].id;



            /* オリジナルの"Data"に追加で入力したデータセットを追加したフォーマットの多次元配列を作成 */
            //絞ったリストのキーを配列に追加
            var portSettingData = new List<string>();
            portSettingData.Add(memoID);
            portSettingData.Add(portID);
            portSettingData.Add(delayKey);
            portSettingData.AddRange(strsKeyList); //パターン制御設定情報
            portSettingData.Add(inputModeKey);
            // These fixed keys have no id in the JSON. Each still takes a position, matched by a
            // value at the same index in the value list.
            portSettingData.Add("ASCII_DATAAREA_HIDE");
            portSettingData.Add("HEX_DATAAREA_HIDE");
            portSettingData.Add(dataLengthKey);
            portSettingData.Add(replyModeKey);
            portSettingData.Add(delimiterKey);
            portSettingData.Add(delimiterDataKey);
            portSettingData.Add("REPLY_LIST");
            portSettingData.Add(timeOutKey);
            portSettingData.Add(retryKey);
            portSettingData.Add(intervalKey);
            portSettingData.Add(retryOverKey);
            portSettingData.Add("COMMAND_BUTTON_SAVE");

            //絞ったリストのキーの値を配列に追加
            var portSettingDataDefaultValue = new List<string>();
            portSettingDataDefaultValue.Add(memoCurrentValue);
            portSettingDataDefaultValue.Add(portCurrentValue);
            portSettingDataDefaultValue.Add(StringData);
            portSettingDataDefaultValue.AddRange(strsDataList);//パターン制御設定値
            portSettingDataDefaultValue.Add(inputMode);
            // The same data value pairs with both the ASCII and the HEX data-area keys.
            portSettingDataDefaultValue.Add(dataValue);
            portSettingDataDefaultValue.Add(dataValue);
            portSettingDataDefaultValue.Add(dataLength);
            portSettingDataDefaultValue.Add(replyMode);
            portSettingDataDefaultValue.Add(delimiter);
            portSettingDataDefaultValue.Add(delimiterData);
            portSettingDataDefaultValue.Add(returnData);
            portSettingDataDefaultValue.Add(timeOut);
            portSettingDataDefaultValue.Add(retry);
            portSettingDataDefaultValue.Add(interval);
            portSettingDataDefaultValue.Add(retryOver);
            // Pairs with "COMMAND_BUTTON_SAVE", the last key.
            portSettingDataDefaultValue.Add("1");

            // Both arrays have the same length, so each key lines up with its value by index.
            var apiData = new BRIVIRIOPropertyAPIData(portSettingData.ToArray(),
                portSettingDataDefaultValue.ToArray(), "COMMAND_REGISTER_EDIT", false);


            return apiData;
        }
    }
}
