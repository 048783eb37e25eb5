/*
 * Loads the fetch-target JSON on every Read call and picks the first entry in its Targets whose
 * Key equals the requested key. It then copies that entry's PropertyTable and PropertyPatternTable
 * into two string dictionaries, returned together as a FetchTargetGroup.
 */
using AlvaRix.Utilities;
using AlvaRix.Domain;


namespace AlvaRix.Infrastructure
{
    public class FetchTargetReader :IFetchTargetReader
    {
        public FetchTargetGroup Read(string key)
        {
            var source = JsonReader.GetJsonData(ProgramFileName.FetchTargetFile);

            // If several entries share the same Key, only the first match is used.
            dynamic target = DynamicHelper.FirstDynamic(
                source.Targets,
                (Func<dynamic, bool>)(data => data.Key == key));

            Dictionary<string, string> propertyTable = GetPropertyTable(target);
            Dictionary<string, string> propertyPatternTable = GetPropertyPatternTable(target);

            return new FetchTargetGroup(propertyTable, propertyPatternTable);
        }

        private Dictionary<string, string> GetPropertyTable(dynamic target)
        {
            var table = new Dictionary<string, string>();

            foreach (var item in target.PropertyTable)
            {
                // Add throws on a repeated name, so each name must appear only once in the table.
                table.Add(item.Key.Value, item.Value.Value);
            }

            return table;
        }

        private Dictionary<string, string> GetPropertyPatternTable(dynamic target)
        {
            var table = new Dictionary<string, string>();

            foreach (var item in target.PropertyPatternTable)
            {
                // Add throws here too if a name repeats.
                table.Add(item.Key.Value, item.Value.Value);
            }

            return table;
        }

    }
}
