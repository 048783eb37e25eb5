/*
 * Builds a link that marks data entries 3 to 6 of the target JSON inactive, whatever the base JSON
 * holds, and returns the target.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToNoSignalImage
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                targetJson.Data[3].Active = false;
                targetJson.Data[4].Active = false;
                targetJson.Data[5].Active = false;
                targetJson.Data[6].Active = false;

                return targetJson;
            });
        }
    }
}
