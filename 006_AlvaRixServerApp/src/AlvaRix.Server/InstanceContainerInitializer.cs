/*
 * Lazily builds one ProductAndKeyPairsDependencyInstanceContainer from the product and key data
 * and registers two dependency options on it. Each option pairs an interface type with an action
 * that casts an instance to that interface and injects fetcher-factory data into it, resolving
 * what it needs from the same container.
 */
using AlvaRix.Infrastructure;
using Domain = AlvaRix.Domain;

namespace AlvaRix.Server;
internal class InstanceContainerInitializer
{
    /// <summary>
    /// Held as dynamic, so the container constructor overload it is passed to is chosen at run time
    /// from its actual type.
    /// </summary>
    private dynamic ProductAndKeys { get; set; }
    private Domain.ProductAndKeyPairsDependencyInstanceContainer Container { get; set; }

    public InstanceContainerInitializer(object productAndKeys)
    {
        ProductAndKeys = productAndKeys;
    }
    public Domain.ProductAndKeyPairsDependencyInstanceContainer GetInstanceContainer()
    {
        // The container is built on the first call only; later calls return the same instance.
        if (Container is not { })
        {
            Initialize();
        }
        return Container;
    }
    private void Initialize()
    {
        // Container must be assigned before GetDependencyOptions runs, because building the
        // options already calls Container.GetInstance.
        Container = new Domain.ProductAndKeyPairsDependencyInstanceContainer(ProductAndKeys);
        var dependencyOptions = GetDependencyOptions();
        Container.SetDependencyOptions(dependencyOptions);
    }
    private Domain.DependencyOptionGroup GetDependencyOptions()
    {
        var options = new List<Domain.DependencyOption>();
        var modelSeriesJsonFactoryDtoDependency = GetFetcherFactoryDtoDependencyOption();
        var modelSeriesJsonFactoryDependency = GetFetcherFactoryDependencyOption();
        options.Add(modelSeriesJsonFactoryDtoDependency);
        options.Add(modelSeriesJsonFactoryDependency);
        return new Domain.DependencyOptionGroup(options);
    }
    private Domain.DependencyOption GetFetcherFactoryDtoDependencyOption()
    {
        // The DTO is built once here, during Initialize, and the same DTO is given to every
        // instance this option is applied to.
        var dto = GetFetcherFactoryDto();
        return new Domain.DependencyOption(
            typeof(Domain.IModelSeriesJSONFetcherFactoryDtoDependency),
            (dependency) =>
            {
                var casted = (Domain.IModelSeriesJSONFetcherFactoryDtoDependency)dependency;
                var factory = (Domain.ModelSeriesJSONFetcherFactory)Container.GetInstance(typeof(Domain.ModelSeriesJSONFetcherFactory));
                casted.SetFetcherFactoryDto(dto);
            });
    }
    private Domain.DependencyOption GetFetcherFactoryDependencyOption()
    {
        return new Domain.DependencyOption(
            typeof(Domain.IModelSeriesJSONFetcherFactoryDependency),
            (dependency) =>
            {
                var casted = (Domain.IModelSeriesJSONFetcherFactoryDependency)dependency;
                // Unlike the DTO, the factory is resolved from the container each time the action
                // runs.
                var factory = (Domain.ModelSeriesJSONFetcherFactory)Container.GetInstance(typeof(Domain.ModelSeriesJSONFetcherFactory));
                casted.SetModelSeriesJSONFetcherFactory(factory);
            });
    }
    private Domain.ModelSeriesJSONFetcherFactoryDto GetFetcherFactoryDto()
    {
        var reader = new FetchTargetReader();
        // The resolution group factory is taken from the container now, while each of the three
        // lambdas creates a new fetcher on every call.
        var resolutionGroupeFactory = (Domain.BRIVIRIOResolutionPixelGroupFactory)Container.GetInstance(typeof(Domain.BRIVIRIOResolutionPixelGroupFactory));
        return new Domain.ModelSeriesJSONFetcherFactoryDto(
            reader,
            (productModelUnit) => { return new Domain.ProductJSONFetcher(productModelUnit); },
            (productJSONFetcher) => { return new Domain.PortJSONFetcher(productJSONFetcher); },
            (productJSONFetcher, resolutionPropertyName, resolutionPixels) => { return new Domain.ResolutionFetcher(productJSONFetcher, resolutionPropertyName, resolutionPixels); },
            resolutionGroupeFactory);
    }
}
