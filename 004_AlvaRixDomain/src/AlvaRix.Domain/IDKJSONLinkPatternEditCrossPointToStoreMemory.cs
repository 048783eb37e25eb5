/*
 * Builds a link that copies each current name from the base JSON into the target, index by index.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternEditCrossPointToStoreMemory
    {
        public static IDKJSONLinkPattern Create()
        {
            dynamic DelegateFunction(int port, dynamic baseJson, dynamic targetJson)
            {
                int count = targetJson.Name.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    // Blank base names are skipped, so the target keeps its own name there. The
                    // loop follows the target's count, so the base needs at least as many names.
                    if (string.IsNullOrWhiteSpace(baseJson.Name[i].Current.Value))
                        continue;
                    targetJson.Name[i].Current = baseJson.Name[i].Current;
                }
                return targetJson;
            }

            return new IDKJSONLinkPattern(DelegateFunction);
        }

    }
}
