/*
 * Supplies the default device settings by asking the injected product-model-unit factory for the
 * latest version of the ICP-V41U model, passing null as its second argument.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public class DefaultDeviceSettingsCreatable: IDefaultDeviceSettingsCreatable
    {
        private IProductModelUnitCreatable ProductModelUnitFactory { get; set; }

        public DefaultDeviceSettingsCreatable(IProductModelUnitCreatable productModelUnitFactory)
        {
            this.ProductModelUnitFactory = productModelUnitFactory;
        }

        public ProductModelUnit CreateDefault()
        {
            return this.ProductModelUnitFactory.CreateLatestVersion("ICP-V41U", null);
        }
    }
}
