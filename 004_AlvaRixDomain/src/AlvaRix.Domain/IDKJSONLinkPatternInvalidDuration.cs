/*
 * Creates a link pattern that copies InvalidDuration.Param.Current from the base JSON into the
 * target JSON.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternInvalidDuration
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // Only this one value is copied, and the rest of the target stays as it was.
                targetJson.InvalidDuration.Param.Current = baseJson.InvalidDuration.Param.Current;

                return targetJson;
            });
        }
    }
}
