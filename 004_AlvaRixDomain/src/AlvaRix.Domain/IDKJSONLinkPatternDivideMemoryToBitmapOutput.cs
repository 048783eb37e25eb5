/*
 * Builds a link pattern that deactivates Data entries 1 to 4 of the target JSON.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToBitmapOutput
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern(
                (int port, dynamic baseJson, dynamic targetJson) =>
                {
                    // Entry 0 stays untouched; port and baseJson are ignored, and the same
                    // targetJson object is returned after being changed.
                    targetJson.Data[1].active = false;
                    targetJson.Data[2].active = false;
                    targetJson.Data[3].active = false;
                    targetJson.Data[4].active = false;
                    return targetJson;
                }
            );
        }
    }
}
