/*
 * Flattens a contact-closure settings JSON object into two parallel arrays of parameter IDs and
 * values for a register-edit request. The method walks every port and counter slot, turning
 * selected option indexes into composite IDs, then puts memo, port and delay mode before these
 * entries and a save command after them.
 */
using System.Collections.Generic;
using BRIVIRIO.Product;
using AlvaRix.Utilities;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{

    internal partial class IDKJSONConvertPatternControlCommand2
    {

        private static BRIVIRIOPropertyAPIData GetContactClosureAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue)
        {
            // The delay mode value and its ID from the first Delay data entry come right after
            // memo and port in the output.
            var oActionMode = (string)jsonData.Delay.Param.Current;
            var oActionModeID = (string)jsonData.Delay.Data[0].id;

            int iTime_Count = jsonData.ContactClosure.ContactClosurePort.Data.Count;
            List<string> aPramIDs = new List<string>();
            List<string> aPramValues = new List<string>();
            for (int chamelIndex = 0; chamelIndex <= iTime_Count - 1; chamelIndex++)
            {
                var chamelID = (string)jsonData.ContactClosure.ContactClosurePort.Data[chamelIndex].id.ToString();

                // The slot count is read from the first channel's Current list and used for every
                // port.
                for (int counterIndex = 0, iCounter_Count = jsonData.ContactClosure.ContactClosureChammel.Param[0].Current.Count; counterIndex <= iCounter_Count - 1; counterIndex++)
                {

                    string oCounterIndex = (string)jsonData.ContactClosure.ContactClosureChammel.Param[chamelIndex].Current[counterIndex];
                    // int.Parse throws on a non-numeric entry; the parsed number picks which Data
                    // entry supplies the ID prefix.
                    int iCounterIndex = int.Parse(oCounterIndex);

                    string o1Param = (string)jsonData.ContactClosure.ContactClosureChammel.Data[iCounterIndex].id;
                    // Example: prefix X, port 0, slot 1 gives X_0_1, keeping each slot's IDs
                    // distinct.
                    string oParamID1 = string.Join("_", new object[] { o1Param, chamelIndex, counterIndex.ToString() });

                    string oPulseIndex = (string)jsonData.ContactClosure.ContactClosurePulse.Param[chamelIndex].Current[counterIndex];
                    int iPulseIndex = int.Parse(oPulseIndex);

                    string o2Param = (string)jsonData.ContactClosure.ContactClosurePulse.Data[iPulseIndex].id;
                    string oParamID2 = string.Join("_", new object[] { o2Param, chamelIndex, counterIndex.ToString() });

                    string oTimeValue = (string)jsonData.ContactClosure.ContactClosureTime.Param[chamelIndex].Current[counterIndex];

                    // Time has one shared ID rather than a list, so only the suffix varies.
                    string o3Param = (string)jsonData.ContactClosure.ContactClosureTime.Data.id;
                    string oParamID3 = string.Join("_", new object[] { o3Param, chamelIndex, counterIndex.ToString() });


                    aPramIDs.Add(oParamID1);
                    aPramIDs.Add(oParamID2);
                    aPramIDs.Add(oParamID3);

                    // Values keep the raw index strings, not the looked-up IDs, in the same order
                    // as the three IDs so both lists stay aligned.
                    aPramValues.Add(oCounterIndex);
                    aPramValues.Add(oPulseIndex);
                    aPramValues.Add(oTimeValue);


                }

            }




            List<string> Ids = new List<string>();
            List<string> Values = new List<string>();
            Ids.Add(memoID);
            Ids.Add(portID);
            Ids.Add(oActionModeID);

            Ids.AddRange(aPramIDs);

            Ids.Add("COMMAND_BUTTON_SAVE");

            Values.Add(memoCurrentValue);
            Values.Add(portCurrentValue);
            Values.Add(oActionMode);

            Values.AddRange(aPramValues);

            // The save command pairs with value 1, so with P ports and S slots each array holds 4
            // + 3·P·S entries.
            Values.Add("1");

            return new BRIVIRIOPropertyAPIData(Ids.ToArray(), Values.ToArray(), "COMMAND_REGISTER_EDIT", false);
        }
    }
}
