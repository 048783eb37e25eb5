/*
 * Creates a copy pattern that acts only when the first command id is COMMAND_BUTTON_COPY. It then
 * dispatches the base JSON to a numbered property whose number comes from the second id.
 */
namespace AlvaRix.Domain;

internal class IDKJSONCopyPatternCommandEdit
{
    #region Methods
    public static IDKJSONCopyPattern Create(string productID, string basePropertyName)
    {
        return new IDKJSONCopyPattern((port, baseJson, propertyData, dispatcher) =>
        {
            string[] ids = propertyData.Command_id;

            if ("COMMAND_BUTTON_COPY" == ids[0])
            {
                string[] split = ((string)ids[1]).Split('_');

                // Example: the id "A_3_B" splits into [A, 3, B]. The second-to-last part is 3,
                // which minus 1 gives 2, so the target key is productID + "," + basePropertyName +
                // "2.json".
                var headIndex = int.Parse(split[split.Length - 2]) - 1;

                var numberedPropertyName = basePropertyName + headIndex.ToString() + ".json";

                var editPropertyName = string.Join(",", productID, numberedPropertyName);

                dispatcher.Dispatch(editPropertyName, (dynamic)baseJson);
            }
        });
    }
    #endregion
}
