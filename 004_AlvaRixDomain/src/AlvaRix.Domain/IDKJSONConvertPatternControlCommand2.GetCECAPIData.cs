/*
 * Collects a CEC pattern command's control IDs and current values from a dynamic JSON tree into
 * two parallel arrays for a register-edit request.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand2
    {
        private static BRIVIRIOPropertyAPIData GetCECAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue)
        {
            string delayValue = jsonData.Delay.Param.Current;
            string delayID = jsonData.Delay.Data[0].id;
            List<string> paramIDs = new List<string>();
            List<string> paramValues = new List<string>();
            // One Param entry is read for each Port entry, index for index.
            int paramCount = jsonData.CECControl.Port.Count;
            for (int i = 0; i <= (paramCount - 1); i++)
            {
                string value = jsonData.CECControl.Param[i].Current;
                // Current is a numeric string used as an index into Data, so "2" yields
                // Data[2].id; int.Parse throws on a non-integer value.
                string id = jsonData.CECControl.Data[int.Parse(value)].id;
                paramIDs.Add(id);
                paramValues.Add(value);
            }
            string cecErrorValue = jsonData.CECError.Param[0].Current;
            string erorrID = jsonData.CECError.Data[int.Parse((string)cecErrorValue)].id;
            // Both lists are filled in the same order, so position i pairs an ID with its value.
            List<string> mergeIDs = new List<string>();
            List<string> mergeValues = new List<string>();
            mergeIDs.Add(memoID);
            mergeIDs.Add(portID);
            mergeIDs.Add(delayID);
            mergeIDs.AddRange(paramIDs);
            mergeIDs.Add(erorrID);
            // A save-button entry with value "1" closes both lists.
            mergeIDs.Add("COMMAND_BUTTON_SAVE");
            mergeValues.Add(memoCurrentValue);
            mergeValues.Add(portCurrentValue);
            mergeValues.Add(delayValue);
            mergeValues.AddRange(paramValues);
            mergeValues.Add(cecErrorValue);
            mergeValues.Add("1");
            return new BRIVIRIOPropertyAPIData(mergeIDs.ToArray(), mergeValues.ToArray(), "COMMAND_REGISTER_EDIT", false);
        }
    }
}
