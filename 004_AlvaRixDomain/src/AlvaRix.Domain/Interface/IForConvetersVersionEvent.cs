/*
 * Applies a version event, tied to a product group key and version, to JSON converters.
 */
namespace AlvaRix.Domain
{
    public interface IForConvetersVersionEvent
    {
        string ProductGroupKey { get; }
        string Version { get; }

        void ApplyEventToConveters(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher);
    }
}
