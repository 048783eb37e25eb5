/*
 * Builds a link pattern whose delegate copies each non-blank Current value from the base JSON's
 * Name entries into the same-index Param entries of the target JSON, then returns that target.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternEditCrossPointToRecallCrossPoint
    {
        public static IDKJSONLinkPattern Create()
        {
            dynamic DelegateFunction(int port, dynamic baseJson, dynamic targetJson)
            {
                // The loop bound comes from targetJson.Data, so baseJson.Name and targetJson.Param
                // must each hold at least that many entries; an empty Data list copies nothing.
                int count = targetJson.Data.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    //設定されているか確かめる
                    if (string.IsNullOrWhiteSpace(baseJson.Name[i].Current.Value))
                        continue;
                    targetJson.Param[i].Current = baseJson.Name[i].Current;
                }
                return targetJson;
            }

            return new IDKJSONLinkPattern(DelegateFunction);
        }

    }
}
