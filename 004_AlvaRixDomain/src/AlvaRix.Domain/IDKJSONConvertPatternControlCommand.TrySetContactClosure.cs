/*
 * Writes contact closure settings into a dynamic JSON tree: it picks the port entry matching the
 * predicate, then turns each command token ending in digits into a slot index and stores channel,
 * pulse and time values there.
 */
using System;
using AngleSharp.Dom;
using AlvaRix.Utilities;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand
    {
        private static void TrySetContactClosure(dynamic jsonData, string[] command_id, string[] currentValue, int startIndex, Func<dynamic, bool> predicate)
        {
            int selectIndex = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosurePort.Data, predicate);
            // No matching port leaves the data unchanged.
            if (selectIndex < 0) return;
            Regex regex = new Regex(@"[0-9]+$");
            
            // Tokens after startIndex pair by position with those of currentValue, so currentValue
            // must be at least as long.
            string[] command_num = command_id.Skip(startIndex+1).ToArray();
            string[] current_num = currentValue.Skip(startIndex+1).ToArray();
            for (int i = 0; i <= command_num.Length - 1; i++)
            {
                var localId = command_num[i];
                string num = regex.Match(localId).Value;
                if (string.IsNullOrEmpty(num)) continue;
                int closureId = int.Parse(num);
                // For "abc_3" the slot is 3 and the id is "abc"; every "_3" occurrence is removed.
                string contactClosureID = localId.Replace("_" + num, "");
                Func<dynamic, bool> predicateID = data => data.id == contactClosureID;
                int chammelId = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosureChammel.Data, predicateID);
                if (0 <= chammelId)
                {
                    jsonData.ContactClosure.ContactClosureChammel.Param[selectIndex].Current[closureId] = chammelId;
                }
                int pulseId = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosurePulse.Data, predicateID);
                if (0 <= pulseId)
                {
                    jsonData.ContactClosure.ContactClosurePulse.Param[selectIndex].Current[closureId] = pulseId;
                }

                if (jsonData.ContactClosure.ContactClosureTime.Data.id == contactClosureID)
                {
                    // Integer division rounds down to a multiple of ten, e.g. 57 becomes 50.
                    int time = int.Parse(current_num[i]) / 10 * 10;
                    jsonData.ContactClosure.ContactClosureTime.Param[selectIndex].Current[closureId] = time;
                }
            }
        }
    }
}
