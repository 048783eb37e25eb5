/*
 * Builds a link pattern whose callback activates target entries up to a count read from the base's
 * current entry.
 */
using AlvaRix.Domain;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System.Text.Json;

namespace AlvaRix.Domain
{
    class IDKJSONLinkPatternDivideMemoryToSendingBitmap
    {
        public static IDKJSONLinkPattern Create()
        {
            IDKJSONLinkPattern pattern = new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                // Get all the matching divide data
                int current_param_index = int.Parse(baseJson.Param.Current.ToString());
                // Stripping the prefix leaves the count, e.g. DIVIDE_MEMORY_3 gives 3; other
                // leftovers make int.Parse throw.
                int divide_memory_param_count = int.Parse(baseJson.Data[current_param_index].id.ToString().Replace("DIVIDE_MEMORY_", ""));
                int targetJson_params_count = targetJson.Data.Count;
                for (var i = 0; i <= targetJson_params_count - 1; i++)
                {
                    int j = i + 1;
                    // With count 3 and five entries, indices 0 to 2 become active and 3, 4
                    // inactive.
                    targetJson.Data[i].active = (j <= divide_memory_param_count);
                }
                return targetJson;
            });
            return pattern;
        }
    }
}
