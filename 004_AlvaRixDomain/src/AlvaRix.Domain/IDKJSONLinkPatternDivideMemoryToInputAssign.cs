/*
 * Builds a link pattern whose mapping ignores the port and base input, switches off bitmap entries
 * 1 to 4 on the target, and returns that same target.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternDivideMemoryToInputAssign
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                // Entry 0 keeps its state; Data needs at least five entries or indexing throws.
                targetJson.Bitmap.Data[1].active = false;
                targetJson.Bitmap.Data[2].active = false;
                targetJson.Bitmap.Data[3].active = false;
                targetJson.Bitmap.Data[4].active = false;
                return targetJson;
            });
        }
    }
}
