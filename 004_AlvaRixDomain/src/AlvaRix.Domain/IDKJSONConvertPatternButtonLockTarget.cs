/*
 * Converts a button-lock command into updates on a dynamic JSON target and converts that target
 * back into a list of per-button property entries. The first lambda writes the parsed command
 * value into the matching entry of Target.Param, or into all entries for the lock-all command. The
 * last Param entry acts as a combined flag, kept in step by ValidateMatchAllMenu. The second
 * lambda emits one entry per Param except that last one.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternButtonLockTarget
    {
        public static IDKJSONConvertPattern Create()
        {
            return new IDKJSONConvertPattern(
                (jsonData, portIndex, propertyData) =>
                {
                    // Target.Data and Target.Param are read by the same index, so the position of
                    // the matching Data id picks the Param slot to write.
                    Func<dynamic, bool> matchesCommand = data => data.id == propertyData.Command_id[0];

                    // The lock-all command writes the same value into every Param, the combined
                    // last entry included.
                    if (propertyData.Command_id[0] == "BUTTON_LOCK_ALL")
                    {
                        for (int i = 0; i <= jsonData.Target.Param.Count - 1; i++)
                        {
                            jsonData.Target.Param[i].Current = int.Parse(propertyData.CurrentValue[0]);
                        }
                    }
                    else
                    {
                        int index = DynamicHelper.ForIndex(jsonData.Target.Data, matchesCommand);
                        int value = int.Parse(propertyData.CurrentValue[0]);
                        // A negative index counts as no match, so no individual Param changes, but
                        // the combined entry is still recomputed below.
                        if (0 <= index)
                        {
                            jsonData.Target.Param[index].Current = value;
                        }

                        // For example, with current values 1,1,1 before the last entry, the last
                        // entry becomes value; with 1,0,1 it becomes 0.
                        if (ValidateMatchAllMenu(jsonData))
                        {
                            jsonData.Target.Param[jsonData.Target.Param.Count - 1].Current = value;
                        }
                        else
                        {
                            jsonData.Target.Param[jsonData.Target.Param.Count - 1].Current = 0;
                        }
                    }
                    return jsonData;
                },
                (ports, json) =>
                {
                    var list = new List<BRIVIRIOPropertyAPIData>();

                    // Stopping at Count - 2 leaves the combined last entry out of the output.
                    for (int i = 0; i <= json.Target.Param.Count - 2; i++)
                    {
                        string id = json.Target.Data[i].id;
                        string current = json.Target.Param[i].Current;

                        string[] cid = { id };
                        string[] cvalue = { current };
                        var product = new BRIVIRIOPropertyAPIData(cid, cvalue, "", false);

                        list.Add(product);
                    }
                    return list.ToArray();
                },
                0
                );
        }


        /// <summary>
        /// Returns true when every Param before the last holds the same value, and also when there
        /// are none; -1 marks that no value has been read yet.
        /// </summary>
        private static bool ValidateMatchAllMenu(dynamic jsonData)
        {
            int count = jsonData.Target.Param.Count - 1;
            int firstValue = -1;
            for (int i = 0; i <= count - 1; i++)
            {
                int value = jsonData.Target.Param[i].Current;
                if (firstValue == -1)
                {
                    firstValue = value;
                }

                if (firstValue != value)
                {
                    return false;
                }
            }

            return true;
        }

    }



}
