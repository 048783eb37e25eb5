/*
 * Builds a link pattern that copies the base JSON's current memo parameter into one target reply
 * entry.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternReplyCommandToReplyCheck
    {
        public static IDKJSONLinkPattern Create(int commandNumber)
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                // commandNumber counts from one, so command 3 writes Data[2].
                targetJson.Data[commandNumber - 1].memo = baseJson.Memo.Param.Current;
                return targetJson;
            });
        }
    }
}
