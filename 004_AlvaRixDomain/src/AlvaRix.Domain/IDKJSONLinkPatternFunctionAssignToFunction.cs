/*
 * Builds a link pattern that disables each target parameter whose paired function parameter points
 * at a matching assign entry.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternFunctionAssignToFunction
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern(((port, baseJson, targetJson) =>
            {
                for (int count = targetJson.Param.Count, i = 0; i <= count - 1; i++)
                {
                    // Current is an index into Assign.Data, so Function.Param needs at least as
                    // many entries as targetJson.Param.
                    int index = baseJson.Function.Param[i].Current;
                    var pass = ValidateID((string)baseJson.Assign.Data[index].id);

                    targetJson.Param[i].Disable = pass;
                    // Matches become "blk" and all others "org".
                    targetJson.Param[i].Current = pass ? "blk" : "org";
                }

                return targetJson;
            }));
        }

        static bool ValidateID(string id)
        {
            // The first two ids match exactly, the third by substring.
            if (id == "FUNCTION_ASSIGN_COMMAND")
                return (true);
            else if (id == "FUNCTION_ASSIGN_DISPLAY POWER")
                return (true);
            else if (id.Contains("FUNCTION_ASSIGN_PRISETMEMORY"))
                return (true);

            return (false);
        }
    }
}
