/*
 * Turns property file paths into IDs by replacing every occurrence of the directory text with
 * "property" and backslashes with slashes. For example, directory C:\d and path C:\d\a\b.json give
 * property/a/b.json.
 */
namespace AlvaRix.Infrastructure
{
    public class PropertyID
    {
        public static IEnumerable<string> ConvertIDFromPropertyFilePath(string PropertyFileDirectory, IEnumerable<string> pathes) {
            return pathes.Select(s => ConvertIDFromPropertyFilePath(PropertyFileDirectory, s));
        }

        public static string ConvertIDFromPropertyFilePath(string PropertyFileDirectory ,string path) {
            return path.Replace(PropertyFileDirectory, "property").Replace("\\", "/");
        }

    }
}
