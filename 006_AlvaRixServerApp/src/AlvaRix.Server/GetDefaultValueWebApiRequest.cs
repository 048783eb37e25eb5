/*
 * Returns a device property's default value as text. The property path loses its first two
 * non-empty segments, gets the product ID as a prefix, and is looked up in a ProductModelUnit
 * built from the device's model and version. That unit is cached and rebuilt only when the model
 * or version changes. A path the unit does not contain yields null.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.Linq;

namespace AlvaRix.Server
{
    public class GetDefaultValueWebApiRequest
    {
        ISolutionDevicesSettingsRepository Repository { get; set; }
        ProductModelUnitCreatable ProductModelUnitCreatable { get; set; }

        /// <summary>
        /// Cache reused across calls and replaced only by IfNeededUpdateDefaultSettings.
        /// </summary>
        ProductModelUnit DefaultSettings { get; set; }

        public GetDefaultValueWebApiRequest(ISolutionDevicesSettingsRepository repository, ProductModelUnitCreatable productModelUnitCreatable)
        {
            Repository = repository;
            ProductModelUnitCreatable = productModelUnitCreatable;
        }

        public string Result(string path, string id)
        {
            var pathSegments = path.Split('/');
            // Empty segments are dropped before skipping, so "/a/b/property/x.json" splits to "",
            // "a", "b", "property", "x.json" and becomes "property/x.json".
            var propertyName = string.Join("/", pathSegments.Where(s => !string.IsNullOrEmpty(s)).Skip(2));
            IfNeededUpdateDefaultSettings(id);
            var propertyNameWithProductID = $"{this.DefaultSettings.ProductID},{propertyName}";
            if(!DefaultSettings.ValidateExsistPath(propertyNameWithProductID))
            {
                return null;
            }
            return DefaultSettings.GetValue(propertyNameWithProductID).ToString();
        }

        void IfNeededUpdateDefaultSettings(string id)
        {

            var deviceSettings = Repository.GetSolutionDevicesSettings().Devices.Search(id).DeviceSettings;
            if(!ValidateUpdateDefaultSettings(deviceSettings))
            {
                return;
            }

            DefaultSettings = ProductModelUnitCreatable.Create(deviceSettings.ProductModel, deviceSettings.Version, optionConnectors: null);
        }

        /// <summary>
        /// True when nothing is cached yet, or when the cached model or version differs from the
        /// device's. The first case also keeps the later comparisons from reading a null
        /// DefaultSettings.
        /// </summary>
        bool ValidateUpdateDefaultSettings(ProductModelUnit deviceSettings)
        {
            if(this.DefaultSettings == null)
            {
                return true;
            }

            if(this.DefaultSettings.ProductModel != deviceSettings.ProductModel)
            {
                return true;
            }

            if(this.DefaultSettings.Version != deviceSettings.Version)
            {
                return true;
            }

            return false;
        }
    }
}
