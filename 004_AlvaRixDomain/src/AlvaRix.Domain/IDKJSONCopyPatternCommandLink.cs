/*
 * Same trigger and dispatch as the edit pattern, but the suffix is built from the text of the
 * second id instead of a number.
 */
namespace AlvaRix.Domain;

internal class IDKJSONCopyPatternCommandLink
{
    #region Methods
    public static IDKJSONCopyPattern Create(string productID, string basePropertyName)
    {
        return new IDKJSONCopyPattern((port, baseJson, propertyData, dispatcher) =>
        {
            string[] ids = propertyData.Command_id;

            if ("COMMAND_BUTTON_COPY" == ids[0])
            {
                var split = ((string)ids[1]).Split('_');

                // Every part except the last is lowercased and rejoined with underscores. Example:
                // "AB_CD_1" gives "ab_cd", so the target key is productID + "," + basePropertyName
                // + "ab_cd.json".
                var headIndex = string.Join("_", split.Take(split.Length - 1).Select(s => s.ToLower()));

                var numberedPropertyName = basePropertyName + headIndex.ToString() + ".json";

                var editPropertyName = string.Join(",", productID, numberedPropertyName);

                dispatcher.Dispatch(editPropertyName, (dynamic)baseJson);
            }
        });
    }
    #endregion
}
