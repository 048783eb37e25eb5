/*
 * Builds one PropertyUpdater per JSON converter and groups them so updates can be routed by URL.
 */
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class PropertyUpdaterGroupFactory
    {
        public static PropertyUpdaterGroup Create(string productID, Dispatcher dispatcher, IDKJSONConverterGroup brivirioJSONConvertors)
        {
            var updaters = new List<PropertyUpdater> { };
            foreach (IDKJSONConverter brivirioJSONConvert in brivirioJSONConvertors)
            {
                // Every updater shares the same product ID and dispatcher, and updaters are added
                // in the converters' enumeration order, which decides which one wins on a shared
                // URL.
                var updater = new PropertyUpdater(productID, brivirioJSONConvert, dispatcher);
                updaters.Add(updater);
            }

            return new PropertyUpdaterGroup(updaters);
        }
    }
}
