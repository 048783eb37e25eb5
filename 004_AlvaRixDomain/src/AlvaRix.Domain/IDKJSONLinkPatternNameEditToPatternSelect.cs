/*
 * Builds a link pattern that copies output names from a source JSON's parameter values onto a
 * target JSON's outputs.
 */
using System;
using System.Text.RegularExpressions;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    // Name edit to pattern select
    internal class IDKJSONLinkPatternNameEditToPatternSelect
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                int offset = GetOutputIndexOffset(baseJson);
                int numOutputs = targetJson.Output.Data.Count;
                // Copy output names
                for (int i = 0; i < numOutputs; i++)
                {
                    // With an offset of 3 and two outputs, Data[0] gets Param[3].Current and
                    // Data[1] gets Param[4].Current.
                    targetJson.Output.Data[i].name = baseJson.Param[offset + i].Current;
                }
                return targetJson;
            });
        }

        private static int GetOutputIndexOffset(dynamic baseJson)
        {
            // The pattern is unanchored, so any id containing NAMEEDIT_OUTPUT followed by a digit
            // matches.
            Func<dynamic, bool> isNameEdit = data => Regex.IsMatch(data.id.ToString(), "NAMEEDIT_OUTPUT[0-9]+");
            return DynamicHelper.ForIndex(baseJson.Data, isNameEdit);
        }
    }
}
