/*
 * Lazily builds one dependency container from the product-and-key data and attaches two injection
 * options to it. Each option pairs an interface type with an action that receives an instance of
 * that type and injects something resolved from the same container. One option injects a fetcher
 * factory DTO and the other injects the fetcher factory itself. The container field doubles as the
 * "already initialized" flag, and it must be assigned before the options are built because
 * building them reads it back.
 */
using AlvaRix.Domain;
using System.Collections.Generic;

namespace AlvaRix.Server
{
    class InstanceContainerInitializer
    {
        /// <summary>
        /// Held as dynamic and passed straight to the container constructor, so that constructor
        /// overload is chosen at run time from the object's actual type.
        /// </summary>
        private dynamic ProductAndKeys { get; set; }
        private ProductAndKeyPairsDependencyInstanceContainer ProductAndKeyPairsDependencyInstanceContainer { get; set; }

        public InstanceContainerInitializer(object productAndKeys)
        {
            ProductAndKeys = productAndKeys;
        }

        public ProductAndKeyPairsDependencyInstanceContainer GetInstanceContainer()
        {
            // Only the first call builds the container; every later call returns the same
            // instance.
            if(ProductAndKeyPairsDependencyInstanceContainer==null)
            {
                Initialize();
            }
            return ProductAndKeyPairsDependencyInstanceContainer;
        }

        private void Initialize()
        {
            // Assigned before GetDependencyOptions runs, because GetFetcherFactoryDto resolves the
            // pixel group factory through this property.
            ProductAndKeyPairsDependencyInstanceContainer = new ProductAndKeyPairsDependencyInstanceContainer(ProductAndKeys);

            var dependencyOptions = GetDependencyOptions();
            ProductAndKeyPairsDependencyInstanceContainer.SetDependencyOptions(dependencyOptions);
        }

        private DependencyOptionGroup GetDependencyOptions()
        {
            var dependencyOptions = new List<DependencyOption>();

            // The DTO option builds its DTO here, once, during initialization, while the factory
            // option defers its lookup until the option's action runs.
            var fetcherFactoryDtoDependencyOption = GetFetcherFactoryDtoDependencyOption();
            var fetcherFactoryDependencyOption = GetFetcherFactoryDependencyOption();
            dependencyOptions.Add(fetcherFactoryDtoDependencyOption);
            dependencyOptions.Add(fetcherFactoryDependencyOption);

            var dependencyOptionGroup = new DependencyOptionGroup(dependencyOptions);
            return dependencyOptionGroup;
        }

        private DependencyOption GetFetcherFactoryDtoDependencyOption()
        {
            var fetcherFactoryDto = GetFetcherFactoryDto();
            var dependencyOption = new DependencyOption(
                typeof(IModelSeriesJSONFetcherFactoryDtoDependency),
                (dependency) =>
                {
                    var instance = (IModelSeriesJSONFetcherFactoryDtoDependency)dependency;
                    var factory = (ModelSeriesJSONFetcherFactory) ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(ModelSeriesJSONFetcherFactory));
                    // The same DTO instance, captured when the option was created, is handed to
                    // every dependency this option is applied to.
                    instance.SetFetcherFactoryDto(fetcherFactoryDto);
                });
            return dependencyOption;
        }

        private DependencyOption GetFetcherFactoryDependencyOption()
        {
            var dependencyOption = new DependencyOption(
                typeof(IModelSeriesJSONFetcherFactoryDependency),
                (dependency) =>
                {
                    var instance = (IModelSeriesJSONFetcherFactoryDependency)dependency;
                    // Resolved from the container each time the action runs, not when the option
                    // is created.
                    var factory = (ModelSeriesJSONFetcherFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(ModelSeriesJSONFetcherFactory));
                    instance.SetModelSeriesJSONFetcherFactory(factory);
                });
            return dependencyOption;
        }


        private ModelSeriesJSONFetcherFactoryDto GetFetcherFactoryDto()
        {
            var resolutionPixelGroupFactory = 
                (BRIVIRIOResolutionPixelGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(BRIVIRIOResolutionPixelGroupFactory));
            // Bundles a target reader, three constructor delegates and the resolved pixel group
            // factory. The delegates build a product fetcher from a model unit, a port fetcher
            // wrapping a product fetcher, and a resolution fetcher from a product fetcher,
            // property name and pixel values.
            var fetcherFactoryDto =
                new ModelSeriesJSONFetcherFactoryDto(new FetchTargetReader(),(productModelUnit)=> new ProductJSONFetcher(productModelUnit), (productJSONFetcher) => new PortJSONFetcher(productJSONFetcher), (productJSONFetcher, resolutionPropertyName, resolutionPixels) => new ResolutionFetcher(productJSONFetcher, resolutionPropertyName, resolutionPixels), resolutionPixelGroupFactory);
            return fetcherFactoryDto;
        }
    }
}
