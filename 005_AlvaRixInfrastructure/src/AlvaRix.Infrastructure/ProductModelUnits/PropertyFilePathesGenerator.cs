/*
 * Lists every .json file under a directory, searching all nested subdirectories.
 */
namespace AlvaRix.Infrastructure
{
    static class PropertyFilePathesGenerator
    {
        public static string[] Generate(string PropertyFileDirectory) {
            return Directory.GetFiles(PropertyFileDirectory, "*.json", SearchOption.AllDirectories);
        }
    }
}
