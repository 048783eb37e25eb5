/*
 * Writes contact-closure settings from parallel command and value arrays into a dynamic JSON
 * model. The method runs only when the command at startIndex matches the contact-closure pattern.
 * It then walks that command and every later one, taking its first two numbers as channel and id,
 * and stores the matching entry's index or a time value into Current.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using AlvaRix.Utilities;
namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand2
    {
        private static void TrySetContactClosure(dynamic jsonData, string[] command_id, string[] currentValue, int startIndex)
        {
            if (!Regex.IsMatch(command_id[startIndex], @"CONTACT_CLOSURE_CHANNEL_(OFF|ON|TOGGLE)_[0-9]+_[0-9]+")) { return; }
            var match_ = new Regex(@"[0-9]+");
            var CommandArray = command_id.Skip(startIndex).ToArray();
            // Both arrays skip the same offset, so ValueArray[z] stays paired with
            // CommandArray[z].
            var ValueArray = currentValue.Skip(startIndex).ToArray();
            for (var z = 0; z <= CommandArray.Length - 1; z++)
            {
                var command = CommandArray[z];
                    var match = match_.Matches(command);
                    // For "CONTACT_CLOSURE_CHANNEL_ON_2_5" the key is "2_5". A command with no
                    // digits gives an empty key and is skipped.
                    var keystr = string.Join("_", match.Select(s => s.Value).ToArray());
                    if(!string.IsNullOrEmpty(keystr))
                    {
                        var channel = int.Parse(match[0].Value);
                        var id = int.Parse(match[1].Value);
                        // Removing "_2_5" leaves "CONTACT_CLOSURE_CHANNEL_ON", which is compared
                        // with each entry's id.
                        var contactClosureID = command.Replace("_" + keystr, "");

                        Func<dynamic, bool> isTarget = data => data.id == contactClosureID;

                        int index = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosureChammel.Data, isTarget);

                        // A negative index leaves this slot unchanged.
                        if (0 <= index)
                        {
                            jsonData.ContactClosure.ContactClosureChammel.Param[channel].Current[id] = index;
                        }

                        int index2 = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosurePulse.Data, isTarget);

                        if (0 <= index2)
                        {
                            jsonData.ContactClosure.ContactClosurePulse.Param[channel].Current[id] = index2;
                        }

                        if (jsonData.ContactClosure.ContactClosureTime.Data.id == contactClosureID)
                        {
                            // Integer division rounds down to a multiple of ten, so "37" becomes
                            // 30.
                            var value = int.Parse(ValueArray[z])/10*10;
                            jsonData.ContactClosure.ContactClosureTime.Param[channel].Current[id] = value;
                        }
                    }
            }
        }
    }
}
