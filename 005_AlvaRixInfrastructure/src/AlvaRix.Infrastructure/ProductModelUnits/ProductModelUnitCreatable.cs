/*
 * Builds product model units from layered property files. Create asks the properties directory for
 * the merged properties of a model at a version, then passes them with any option connectors to
 * the factory. CreateLatestVersion first looks up the model's highest version directory and then
 * takes the same path through Create.
 */
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class ProductModelUnitCreatable : IProductModelUnitCreatable
    {
        private ProductModelUnitPropertyLoader Loader { get; set; }
        private ProductModelUnitFactory Factory { get; set; }
        private OptionServiceFactory OptionServiceFactory { get; set; }
        private ProductUnitPropertiesDirectory ProductUnitPropertiesDirectory { get; set; }
        public ProductModelUnitCreatable(ProductModelUnitPropertyLoader loarder, ProductModelUnitFactory factory, OptionServiceFactory optionServiceFactory) {
            Loader = loarder;
            Factory = factory;
            OptionServiceFactory = optionServiceFactory;
            // The properties directory wraps the same loader that was injected, so both read
            // property files in the same way.
            this.ProductUnitPropertiesDirectory = new ProductUnitPropertiesDirectory(loarder);
        }

        public BRIVIRIO.Product.ProductModelUnit Create(string model, string version, AlvaRix.Domain.OptionConnectorGroup optionConnectors = null) {
            var properties = this.ProductUnitPropertiesDirectory.GetProperties(model, version);
            return Factory.Create(model, version, properties.ToArray(), optionConnectors);
        }

        public BRIVIRIO.Product.ProductModelUnit CreateLatestVersion(string model, AlvaRix.Domain.OptionConnectorGroup optionConnectors = null) {
            var latestVersion = this.ProductUnitPropertiesDirectory.GetLatestVersionValue(model);
            return Create(model, latestVersion, optionConnectors);
        }
    }
}
