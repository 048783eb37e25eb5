/*
 * Carries the reader, the three fetcher-building delegates and the pixel-group factory that
 * ModelSeriesJSONFetcherFactory.SetFetcherFactoryDto copies into its fields. Values are stored as
 * given, with no null checks.
 */
using System;

using BRIVIRIO.Product;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    public class ModelSeriesJSONFetcherFactoryDto
    {
        public IFetchTargetReader FetchTargetReader { get; private set; }
        /// <summary>
        /// Called once for each Create call, with the requested model unit.
        /// </summary>
        public Func<ProductModelUnit, IProductJSONFetcher> GetProductJSONFetcherFunc { get; private set; }
        /// <summary>
        /// Receives the product fetcher that GetProductJSONFetcherFunc built, so port lookups use
        /// that same fetcher.
        /// </summary>
        public Func<IProductJSONFetcher, IPortJSONFetcher> GetPortFetcherFunc { get; private set; }
        /// <summary>
        /// Takes the product fetcher, the URL stored under the "Resolution" key and the model's
        /// pixel group, in that order.
        /// </summary>
        public Func<IProductJSONFetcher, string, ResolutionPixelGroup, IResolutionFetcher> GetResolutionFetcherFunc { get; private set; }
        public BRIVIRIOResolutionPixelGroupFactory ResolutionPixelGroupFactory { get; private set; }

        public ModelSeriesJSONFetcherFactoryDto
        (
            IFetchTargetReader fetchTargetReader,
            Func<ProductModelUnit, IProductJSONFetcher> getProductJSONFetcherFunc,
            Func<IProductJSONFetcher, IPortJSONFetcher> getPortFetcherFunc,
            Func<IProductJSONFetcher, string, ResolutionPixelGroup, IResolutionFetcher> getResolutionFetcherFunc,
            BRIVIRIOResolutionPixelGroupFactory resolutionPixelGroupFactory
        ){
            FetchTargetReader = fetchTargetReader;
            GetProductJSONFetcherFunc = getProductJSONFetcherFunc;
            GetPortFetcherFunc = getPortFetcherFunc;
            GetResolutionFetcherFunc = getResolutionFetcherFunc;
            ResolutionPixelGroupFactory = resolutionPixelGroupFactory;
        }
    }
}
