/*
 * Resolves a product model's properties at a given version by layering version directories. The
 * model directory lies under the model series web pages directory, and its subdirectories are
 * sorted by the version value of their names. Each directory up to the target version is then
 * loaded in ascending order, so a later version overrides an earlier one with the same property
 * ID. The latest version is the last directory after this sort.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;


namespace AlvaRix.Infrastructure
{
    public class ProductUnitPropertiesDirectory
    {
        private ProductModelUnitPropertyLoader Loader { get; set; }
        public ProductUnitPropertiesDirectory(ProductModelUnitPropertyLoader loader) {
            Loader = loader;
        }

        public List<ProductModelUnitProperty> GetProperties(string model, string version) {
            var modelDirectoryPath = GetModelDirectoryPath(model);
            var versionDirectories = GetOrderedVersionDirectories(modelDirectoryPath);
            return GetProperties(versionDirectories, version);
        }

        public List<ProductModelUnitProperty> GetLatestVersionProperties(string model) {
            var version = GetLatestVersionValue(model);
            return GetProperties(model, version);
        }

        public string GetLatestVersionValue(string model) {
            var modelDirectoryPath = GetModelDirectoryPath(model);
            var versionDirectories = GetOrderedVersionDirectories(modelDirectoryPath);
            // Last throws InvalidOperationException when the model directory has no version
            // subdirectories.
            var latestVerDirectory = versionDirectories.Last();
            var version = ConvertDirectoryPathToVersionValue(latestVerDirectory);
            // The result is the double's default ToString form, not the directory name, so a
            // directory that converts to 2.0 yields "2".
            return version.ToString();
        }

        private List<ProductModelUnitProperty> GetProperties(string[] versionDirectries, string targetVersion) {
            var properties = new List<ProductModelUnitProperty>();
            var targetVersionDoubleValue = VersionHelper.ConvertValue(targetVersion);
            foreach (var versionDirectory in versionDirectries) {
                var doubleVersionValue = VersionHelper.ConvertValue(Path.GetFileName(versionDirectory));
                // Directories are in ascending order, so the first one above the target ends the
                // walk. Example: with directories 1.0, 1.1 and 1.2 and a target of 1.15, it loads
                // 1.0, loads 1.1 over it, and stops at 1.2. A target below every directory returns
                // an empty list.
                if (targetVersionDoubleValue < doubleVersionValue) {
                    break;
                }
                var targetVersionProperties = Loader.Load(versionDirectory);
                AddOrReplaceProperty(properties, targetVersionProperties);
            }
            return properties;
        }

        private void AddOrReplaceProperty(List<ProductModelUnitProperty> list, List<ProductModelUnitProperty> properties) {
            foreach (var property in properties) {
                // A property from a later version replaces the earlier one with the same ID, and
                // the replacement moves to the end of the list.
                if (list.Any(item => item.PropertyID == property.PropertyID)) {
                    var content = list.First(item => item.PropertyID == property.PropertyID);
                    list.Remove(content);
                }
                list.Add(property);
            }
        }

        private string[] GetOrderedVersionDirectories(string modelDirectoryPath) {
            var versionDirectries = Directory.GetDirectories(modelDirectoryPath);
            var list = versionDirectries.ToList();
            list.Sort((a, b) => {
                var aValue = ConvertDirectoryPathToVersionSortCompareValue(a);
                var bValue = ConvertDirectoryPathToVersionSortCompareValue(b);
                // Compares the version value times 1000, truncated to int: 1.25 gives 1250 and 1.3
                // gives 1300, so 1.25 sorts first.
                return aValue - bValue;
            });
            return list.ToArray();
        }

        private string GetModelDirectoryPath(string model) {
            var modelSeriesWebPagesDirectory = ModelSeriesWebPagesDirectory.GetDirectory(model);
            return Path.Combine(modelSeriesWebPagesDirectory, "wwwroot/html/brivirio_js/model_data", model);
        }

        private int ConvertDirectoryPathToVersionSortCompareValue(string path) {
            var doubleVersion = ConvertDirectoryPathToVersionValue(path);
            return (int)(doubleVersion * 1000);
        }

        private double ConvertDirectoryPathToVersionValue(string path) {
            return VersionHelper.ConvertValue(Path.GetFileName(path));
        }

    }
}
