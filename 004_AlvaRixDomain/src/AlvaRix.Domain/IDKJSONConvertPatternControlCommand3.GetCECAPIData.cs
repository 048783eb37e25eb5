/*
 * Turns parsed CEC pattern JSON into two parallel arrays for a "COMMAND_REGISTER_EDIT" request,
 * one of control IDs and one of their values, with the entry at each index in one belonging to the
 * same index in the other. Both arrays follow the same order: memo, port, delay, each CEC control,
 * CEC error, and the save button.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Reflection.Emit;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand3
    {
        private static BRIVIRIOPropertyAPIData GetCECAPIData(dynamic jsonData,string memoID,string memoCurrentValue,string portID,string portCurrentValue)
        {

            string delayValue=(string)jsonData.Delay.Param.Current;
            string delayID = (string)jsonData.Delay.Data[0].id;
            List<string> argsTemp = new List<string>();
            List<string> argsTempValue = new List<string>();
            int costomPartCount=jsonData.CECControl.Port.Count;
            for (int i = 0; i <= costomPartCount-1; i++)
            {
                string customTemp = (string)jsonData.CECControl.Param[i].Current;
                // Current holds a numeric index into Data, so "2" selects Data[2].id; a
                // non-numeric value makes int.Parse throw.
                string customTempValue = (string)jsonData.CECControl.Data[int.Parse(customTemp)].id;
                argsTemp.Add(customTempValue);
                argsTempValue.Add(customTemp);
            }
            string errValue = (string)jsonData.CECError.Param[0].Current;
            // Only the first error parameter is read, resolved through Data the same way.
            string cecErrorID = (string)jsonData.CECError.Data[int.Parse(errValue)].id;
            List<string> args = new List<string>();
            List<string> argsValue = new List<string>();
            args.Add(memoID);
            args.Add(portID); 
            args.Add(delayID); 
            args.AddRange(argsTemp);
            args.Add(cecErrorID);
            args.Add("COMMAND_BUTTON_SAVE");
            argsValue.Add(memoCurrentValue); 
            argsValue.Add(portCurrentValue); 
            argsValue.Add(delayValue);
            argsValue.AddRange(argsTempValue);
            argsValue.Add(errValue);
            // "1" is the value for the save button entry.
            argsValue.Add("1"); 
            return new (args.ToArray(), argsValue.ToArray(), "COMMAND_REGISTER_EDIT",false);
        }
    }
}
