/*
 * Bundles the fetch-target tables and the three fetchers that ModelSeriesJSONFetcher's internal
 * constructor unpacks into its own properties. The setters are private, so a bundle is fixed once
 * built; nothing here checks for null, so a missing part fails only when it is used.
 */
namespace AlvaRix.Domain
{
    internal class ModelSeriesJSONFetcherDto
    {
        public FetchTargetGroup FetchTargetGroup { get; private set; }
        public IProductJSONFetcher ProductJSONFetcher { get; private set; }
        public IPortJSONFetcher PortJSONFetcher { get; private set; }
        public IResolutionFetcher ResolutionFetcher { get; private set; }

        public ModelSeriesJSONFetcherDto
        (
            FetchTargetGroup fetchTargetGroup,
            IProductJSONFetcher productJSONFetcher,
            IPortJSONFetcher portJSONFetcher,
            IResolutionFetcher resolutionFetcher
        ){
            FetchTargetGroup = fetchTargetGroup;
            ProductJSONFetcher = productJSONFetcher;
            PortJSONFetcher = portJSONFetcher;
            ResolutionFetcher = resolutionFetcher;
        }
    }
}
