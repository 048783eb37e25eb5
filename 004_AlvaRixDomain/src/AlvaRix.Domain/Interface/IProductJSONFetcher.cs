/*
 * Gives a product's ID, model and version, its JSON and default JSON by URL, and property names
 * matching a pattern.
 */
namespace AlvaRix.Domain
{
    public interface IProductJSONFetcher
    {
        string ProductID { get; }
        string ProductModel { get; }
        string Version { get; }

        object GetJson(string url);
        object GetDefaultJson(string url);
        List<string> GetPropertyNames(string pattern);
    }
}
