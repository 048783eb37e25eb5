/*
 * Extension methods that edit a linker list by its base and target property pair. Add builds each
 * linker from a pattern and hands it the fetcher's port-index and JSON lookups as delegates.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain;

internal static class BRIVIRIOPropertyLinkerListExtension
{
    public static void AddBRIVIRIOPropertyLinker(this List<BRIVIRIOPropertyLinker> list, string basePropertyName, string targetPropertyName, IDKJSONLinkPattern pattern, ModelSeriesJSONFetcher modelSeriesJSONFetcher)
    {
        list.Add(
            BRIVIRIOPropertyLinker.CreateFromIDKJSONLinkPattern(
                basePropertyName,
                targetPropertyName,
                pattern,
                modelSeriesJSONFetcher.GetPortIndex,
                modelSeriesJSONFetcher.GetJson
            )
        );
    }

    public static void RemoveBRIVIRIOPropertyLinker(this List<BRIVIRIOPropertyLinker> list, string basePropertyName, string targetPropertyName)
    {
        // Only the first matching linker is removed. With no match, Find returns null and Remove
        // just returns false.
        list.Remove(
            list.Find(item => item.BasePropertyName == basePropertyName && item.TargetPropertyName == targetPropertyName)
        );
    }

    public static void ReplaceBRIVIRIOPropertyLinker(this List<BRIVIRIOPropertyLinker> list, string basePropertyName, string targetPropertyName, IDKJSONLinkPattern pattern, ModelSeriesJSONFetcher modelSeriesJSONFetcher)
    {
        // Removing first and then adding puts the new linker at the end of the list.
        list.RemoveBRIVIRIOPropertyLinker(basePropertyName, targetPropertyName);
        list.AddBRIVIRIOPropertyLinker(basePropertyName, targetPropertyName, pattern, modelSeriesJSONFetcher);
    }
}
