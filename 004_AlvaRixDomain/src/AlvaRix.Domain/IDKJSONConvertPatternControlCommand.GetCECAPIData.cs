/*
 * Builds a register-edit request from parsed JSON by collecting setting ids and their chosen
 * values for the memo, the port, the delay, each CEC control port and the CEC error, then adding a
 * save-button entry with value "1". The id list and the value list are filled in the same order,
 * so each id matches its value by index.
 */
using System.Collections.Generic;
using System.Linq;

using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand
    {
        /// <summary>
        /// CEC Delay API データを取得する
        /// </summary>
        private static BRIVIRIOPropertyAPIData GetCECAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue)
        {
            // The delay id always comes from the first Data entry, while its value comes from
            // Param.Current.
            string portDelay = (string)jsonData.Delay.Data[0].id;
            string portDelayPort = (string)jsonData.Delay.Param.Current;
            List<string> delayIDList = new List<string>();
            List<string> delayCurrentValueList = new List<string>();
            // The loop runs Port.Count times but reads Param[i], so Param needs at least that many
            // entries.
            int delayCount = (int)jsonData.CECControl.Port.Count;
            for (int i = 0; i <= delayCount - 1; i++)
            {
                string _delayCURRENT_ID = (string)jsonData.CECControl.Param[i].Current;
                // Current is a numeric string used as an index into Data, so "2" picks Data[2].id;
                // int.Parse throws if it is not a number.
                string delayMemoValue = (string)jsonData.CECControl.Data[int.Parse(_delayCURRENT_ID)].id;
                delayIDList.Add(delayMemoValue);
                delayCurrentValueList.Add(_delayCURRENT_ID);
            }
            string _cecerr = (string)jsonData.CECError.Param[0].Current;

            string CECError_id = (string)jsonData.CECError.Data[int.Parse(_cecerr)].id;

            List<string> memoIDList = new List<string>();
            List<string> memoCurrentValueList = new List<string>();

            memoIDList.Add(memoID);
            memoIDList.Add(portID);
            memoIDList.Add(portDelay);
            memoIDList.AddRange(delayIDList);
            memoIDList.Add(CECError_id);
            memoIDList.Add("COMMAND_BUTTON_SAVE");

            memoCurrentValueList.Add(memoCurrentValue);
            memoCurrentValueList.Add(portCurrentValue);
            memoCurrentValueList.Add(portDelayPort);
            memoCurrentValueList.AddRange(delayCurrentValueList);
            memoCurrentValueList.Add(_cecerr);
            memoCurrentValueList.Add("1");

            BRIVIRIOPropertyAPIData apiData = new BRIVIRIOPropertyAPIData(memoIDList.ToArray(), memoCurrentValueList.ToArray(), "COMMAND_REGISTER_EDIT", false);
            return apiData;
        }
    }
}
