/*
 * Creates a link pattern whose delegate ignores the port and base JSON, marks the first four Data
 * entries of the target inactive, and returns that target.
 */
using System.Text.Json;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToSaveInfo
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // Data must hold at least four entries, since these indexes are resolved
                // dynamically at runtime.
                targetJson.Data[0].Active = false;
                targetJson.Data[1].Active = false;
                targetJson.Data[2].Active = false;
                targetJson.Data[3].Active = false;

                return targetJson;
            });
        }
    }
}
