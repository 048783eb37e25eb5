/*
 * Builds a link pattern that copies the divide count selected in the base JSON into the target
 * JSON, then sets every target Param row's Current to zero.
 */
using System.Runtime.CompilerServices;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToBitmapArea
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                int selectedIndex = int.Parse(baseJson.Param.Current.ToString());
                // An id of DIVIDE_MEMORY_4 gives 4. int.Parse throws if the remainder is not
                // numeric.
                targetJson.DivideNum.Current = int.Parse(baseJson.Data[selectedIndex].id.ToString().Replace("DIVIDE_MEMORY_", ""));
                ClearBitmapArea(targetJson);
                return targetJson;
            });
        }

        private static void ClearBitmapArea(dynamic targetJson)
        {
            foreach (var rows in targetJson.Param)
            {
                rows.Current = 0;
            }
        }
    }
}
