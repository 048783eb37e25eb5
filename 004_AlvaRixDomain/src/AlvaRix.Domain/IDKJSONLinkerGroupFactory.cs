/*
 * Builds the property linker group for a product model. The product name is mapped to a key
 * through the injected product/key table, a JSON fetcher is created for the model unit, and an
 * IJSONLinkerGroupFactory implementer chosen by that key is constructed with the fetcher and
 * dispatcher and asked to Create. SetDependency and SetModelSeriesJSONFetcherFactory must both run
 * before Create, since neither property is checked.
 */
using System;

using AlvaRix.Utilities;

using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class IDKJSONLinkerGroupFactory : IProductAndKeyPairsDependency, IModelSeriesJSONFetcherFactoryDependency
    {
        public string Tag
        {
            get
            {
                return "LinkGroup";
            }
        }

        private dynamic ProductAndKeyPairs
        {
            get;
            set;
        }

        private ModelSeriesJSONFetcherFactory ModelSeriesJSONFetcherFactory
        {
            get;
            set;
        }

        public BRIVIRIOPropertyLinkerGroup Create(ProductModelUnit productModelUnit, Dispatcher dispatcher)
        {
            var productModel = productModelUnit.ProductModel;
            var key = GetKey(productModel);

            var fetcher = ModelSeriesJSONFetcherFactory.Create(productModelUnit);

            return TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IJSONLinkerGroupFactory>("Key", key, fetcher, dispatcher)
                .Create();
        }

        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        public void SetModelSeriesJSONFetcherFactory(ModelSeriesJSONFetcherFactory modelSeriesJSONFetcherFactory)
        {
            ModelSeriesJSONFetcherFactory = modelSeriesJSONFetcherFactory;
        }

        private string GetKey(string product)
        {
            // Product is matched at runtime through dynamic, and the entry returned by
            // FirstDynamic is indexed with Tag, so it must carry a LinkGroup member.
            Func<dynamic, bool> func = data => data.Product == product;

            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, func)[Tag];
        }
    }
}
