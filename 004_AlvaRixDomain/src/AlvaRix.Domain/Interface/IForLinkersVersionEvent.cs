/*
 * Applies a version event, tied to a product group key and version, to property linkers.
 */
namespace AlvaRix.Domain
{
    public interface IForLinkersVersionEvent
    {
        string ProductGroupKey { get; }
        string Version { get; }

        void ApplyEventToLinkers(List<BRIVIRIOPropertyLinker> list, ModelSeriesJSONFetcher productJSONFetcher);
    }
}
