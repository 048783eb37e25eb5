/*
 * Takes the DTO for the fetcher factory through a setter.
 */
namespace AlvaRix.Domain
{
    public interface IModelSeriesJSONFetcherFactoryDtoDependency
    {
        void SetFetcherFactoryDto(ModelSeriesJSONFetcherFactoryDto dto);
    }
}
