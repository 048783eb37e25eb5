/*
 * Converts a device-settings unit to a target firmware version. Migrate compares both versions as
 * numbers from VersionHelper.ConvertValue and returns the input unchanged when they are equal.
 * Otherwise it builds a new unit for the same product model at the target version string. When an
 * option service exists for that model, that unit gets the option connectors extracted from the
 * old settings. The old settings are then copied onto the new unit.
 */
using BRIVIRIO.Product;
#nullable enable
namespace AlvaRix.Domain
{
    public class DeviceSettingTargetMigrator
    {
        private OptionServiceFactory OptionServiceFactory { get; set; }

        private IProductModelUnitCreatable ProductModelUnitFactory { get; set; }

        public DeviceSettingTargetMigrator(OptionServiceFactory optionServiceFactory, IProductModelUnitCreatable productModelUnitFactory)
        {
            this.OptionServiceFactory = optionServiceFactory;
            this.ProductModelUnitFactory = productModelUnitFactory;
        }

        /// <summary>
        /// 指定したバージョンにデバイス設定を移行させます。
        ///
        /// 「移行」の条件である <c>与えられたデバイス設定のバージョン != 与えられたターゲットバージョン</c> について：
        /// 要素数 x.x.x と要素数 y.y をあらかじめ同一の形に変換しています。
        /// そのため 1.0.0 と 1.0 は同じバージョンとして移行の必要はないものと見なされます。
        /// 一方、移行先の要素数により意味が変わることを懸念して、 1.0.0 から 1.0 への移行は行いません。
        /// </summary>
        public ProductModelUnit Migrate(VersionInformation targetVersionInfo, ProductModelUnit deviceSettings)
        {
            // On a match the caller gets back the same instance it passed in, not a new unit.
            if (this.ValidateVersion(targetVersionInfo, deviceSettings))
            {
                return deviceSettings;
            }
            return this.GetTargetVersionDeviceSettings(targetVersionInfo, deviceSettings);
        }

        private bool ValidateVersion(VersionInformation versionInformation, ProductModelUnit deviceSettings)
        {
            double deviceSettingVersion = VersionHelper.ConvertValue(deviceSettings.Version);
            double targetVersion = VersionHelper.ConvertValue(versionInformation.FirmwareVersion);
            // Both sides go through the same conversion, so exact double equality is the whole
            // migration test.
            return deviceSettingVersion == targetVersion;
        }

        private ProductModelUnit GetTargetVersionDeviceSettings(VersionInformation targetVersionInfo, ProductModelUnit deviceSettings)
        {
            string version = targetVersionInfo.FirmwareVersion;

            // If the factory yields no service for this model, the connector group stays null and
            // Create receives null.
            IOptionService? optionService = this.OptionServiceFactory.CreateService(deviceSettings.ProductModel);
            OptionConnectorGroup? optionConnectorGroup = null;
            if (optionService != null)
            {
                optionConnectorGroup = optionService.CreateOptionExtractor().GetOptionConnectors(deviceSettings);
            }

            ProductModelUnit targetVersionDeviceSettings = this.ProductModelUnitFactory.Create(deviceSettings.ProductModel, version, optionConnectorGroup);

            // Copy runs after Create, so the old values land in the unit already built for the
            // target version; null is passed as the second argument.
            targetVersionDeviceSettings.Copy(deviceSettings, null);
            return targetVersionDeviceSettings;
        }
    }
}
