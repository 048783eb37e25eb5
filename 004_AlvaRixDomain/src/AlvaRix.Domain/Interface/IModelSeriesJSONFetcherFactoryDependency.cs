/*
 * Takes the model series JSON fetcher factory through a setter.
 */
namespace AlvaRix.Domain
{
    public interface IModelSeriesJSONFetcherFactoryDependency
    {
        void SetModelSeriesJSONFetcherFactory(ModelSeriesJSONFetcherFactory modelSeriesJSONFetcherFactory);
    }
}
