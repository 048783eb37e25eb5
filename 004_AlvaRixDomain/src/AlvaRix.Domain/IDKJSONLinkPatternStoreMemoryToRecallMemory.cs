/*
 * Builds a link pattern whose delegate copies Current values, by position, from the base JSON's
 * Name entries into the target's Param entries and returns the changed target.
 */
using System.Linq;
using System.Text.Json.Nodes;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternStoreMemoryToRecallMemory {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // Param's count bounds the loop, so Name needs at least that many entries; an
                // empty Param copies nothing.
                for (int count = targetJson.Param.Count, i = 0; i <= count - 1; i++)
                {
                    targetJson.Param[i].Current = baseJson.Name[i].Current;
                }
                return targetJson;
            }
            );
        }
    }
}
