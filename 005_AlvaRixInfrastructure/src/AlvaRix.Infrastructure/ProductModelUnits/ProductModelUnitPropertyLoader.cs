/*
 * Reads every JSON file at any depth under a version directory into a property keyed by its
 * relative path.
 */
using AlvaRix.Domain;
using System.Text.RegularExpressions;

namespace AlvaRix.Infrastructure
{
    public class ProductModelUnitPropertyLoader
    {

        public List<ProductModelUnitProperty> Load(string path) {

            var properties = new List<ProductModelUnitProperty>();
            var propertyPathes = PropertyFilePathesGenerator.Generate(path);
            foreach (var propertyPath in propertyPathes) {
                Regex regex = new Regex("property.*");
                Match match = regex.Match(propertyPath);
                // The ID runs from the first "property" anywhere in the full path to its end, with
                // backslashes turned into slashes. For example, ...\1.0\property\audio\gain.json
                // becomes property/audio/gain.json.
                var id = match.Value.Replace("\\", "/");
                var json = JsonReader.GetEncyptJsonData(propertyPath);
                properties.Add(new ProductModelUnitProperty(id, json));
            }
            return properties;
        }
    }

}
