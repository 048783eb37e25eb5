/*
 * Fetches a model series' JSON, and its property names, by key.
 */
namespace AlvaRix.Domain
{
    public interface IModelSeriesJSONFetcher
    {
        object GetJsonFromKey(string key);
        List<string> GetPropertyNames(string key);
    }
}
