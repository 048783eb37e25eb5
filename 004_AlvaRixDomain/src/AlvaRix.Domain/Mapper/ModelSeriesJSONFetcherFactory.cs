/*
 * Assembles a ModelSeriesJSONFetcher for one product model. The model name is matched against the
 * stored product-and-key pairs to find its FetchTarget key, and the reader loads that key's
 * tables. The delegates then build the product, port and resolution fetchers in that order, and
 * the last two take the product fetcher. SetDependency and SetFetcherFactoryDto must both run
 * before Create, because Create uses the fields they set.
 */
using System;
using System.Linq;

using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class ModelSeriesJSONFetcherFactory : IProductAndKeyPairsDependency, IModelSeriesJSONFetcherFactoryDtoDependency
    {
        public string Tag => "FetchTarget";
        private object ProductAndKeyPairs { get; set; }
        private IFetchTargetReader FetchTargetReader { get; set; }
        private Func<ProductModelUnit, IProductJSONFetcher> GetProductJSONFetcherFunc { get; set; }
        private Func<IProductJSONFetcher, IPortJSONFetcher> GetPortJSONFetcherFunc { get; set; }
        private Func<IProductJSONFetcher, string, ResolutionPixelGroup, IResolutionFetcher> GetResolutionFetcherFunc { get; set; }
        private BRIVIRIOResolutionPixelGroupFactory ResolutionPixelGroupFactory { get; set; }

        public ModelSeriesJSONFetcher Create(ProductModelUnit productModelUnit)
        {
            var fetchTargetGroup = GetFetchTargetGroup(productModelUnit.ProductModel);
            var propertyTable = fetchTargetGroup.PropertyTable;

            var productJSONFetcher = GetProductJSONFetcherFunc(productModelUnit);
            var portJSONFetcher = GetPortJSONFetcherFunc(productJSONFetcher);
            // Create fails if the tables lack a "Resolution" entry, because First throws
            // InvalidOperationException; that entry's URL goes to the resolution delegate together
            // with the pixel group built for the same model.
            var resolutionUrl = propertyTable.First(s => s.Key == "Resolution").Value;
            var resolutionPixelGroup = ResolutionPixelGroupFactory.Create(productModelUnit);
            var resolutionFetcher = GetResolutionFetcherFunc(productJSONFetcher, resolutionUrl, resolutionPixelGroup);

            return new ModelSeriesJSONFetcher
            (
                new ModelSeriesJSONFetcherDto
                (
                    fetchTargetGroup,
                    productJSONFetcher,
                    portJSONFetcher,
                    resolutionFetcher
                )
            );
        }

        /// <summary>
        /// Stores the pairs as an untyped object; GetKey later reads it dynamically and expects a
        /// Keys collection whose items have a Product member and can be indexed by tag.
        /// </summary>
        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        public void SetFetcherFactoryDto(ModelSeriesJSONFetcherFactoryDto dto)
        {
            FetchTargetReader = dto.FetchTargetReader;
            GetProductJSONFetcherFunc = dto.GetProductJSONFetcherFunc;
            GetPortJSONFetcherFunc = dto.GetPortFetcherFunc;
            GetResolutionFetcherFunc = dto.GetResolutionFetcherFunc;
            ResolutionPixelGroupFactory = dto.ResolutionPixelGroupFactory;
        }

        private FetchTargetGroup GetFetchTargetGroup(string product)
        {
            var key = GetKey(product);
            return FetchTargetReader.Read(key);
        }

        /// <summary>
        /// Returns a new result for any input; the keys are not examined.
        /// </summary>
        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            return new ImpletentedValidationResult();
        }

        private string GetKey(string product)
        {
            // The comparison is dynamic, so an item without a Product member fails only at run
            // time, with a binder exception.
            Func<object, bool> predicate = data => ((dynamic)data).Product == product;
            // Indexes the matched item by Tag, so the returned key is that item's "FetchTarget"
            // entry.
            return DynamicHelper.FirstDynamic(((dynamic)ProductAndKeyPairs).Keys, predicate)[Tag];
        }
    }
}
