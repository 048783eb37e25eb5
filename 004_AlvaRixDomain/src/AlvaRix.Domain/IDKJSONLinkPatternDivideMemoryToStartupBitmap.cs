/*
 * Builds a link pattern whose callback switches off entries 1 through 4 of the target JSON's Data
 * and returns that same target.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToStartupBitmap
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) => {
                // Entry 0 and any entries past 4 keep their active state.
                targetJson.Data[1].active = false;
                targetJson.Data[2].active = false;
                targetJson.Data[3].active = false;
                targetJson.Data[4].active = false;

                return targetJson;
            });
        }
    }
}
