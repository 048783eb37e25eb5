/*
 * Builds a link pattern whose delegate copies the base JSON's Param.Last.Current value into the
 * target's first Product machine name.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;
internal class IDKJSONLinkPatternNameEditToProduct
{
    public static IDKJSONLinkPattern Create()
    {
        return new IDKJSONLinkPattern(
            (port, baseJson, targetJson) =>
            {
                //マシン名
                targetJson.Product[0].MachineName = baseJson.Param.Last.Current;
                // Returns the same target object it changed.
                return targetJson;
            }
            );
    }
}
