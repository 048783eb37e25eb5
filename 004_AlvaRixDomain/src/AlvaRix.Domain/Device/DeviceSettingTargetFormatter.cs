/*
 * Brings a device-settings unit to the firmware version of a target device. Format compares the
 * two versions after VersionHelper.ConvertValue, not as raw strings. When they match, it hands
 * back the very same unit. Otherwise it builds a new unit of the same product model at the target
 * firmware version, carries over the option connectors extracted from the old unit, and copies the
 * old settings into it.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    /// <summary>
    /// デバイス設定の書式を、デバイス設定が実際に適用される機器と同じ書式に置き換えるサービス
    /// </summary>
    public class DeviceSettingTargetFormatter
    {
        private OptionServiceFactory OptionServiceFactory { get; set; }
        private IProductModelUnitCreatable ProductModelUnitFactory { get; set; }


        public DeviceSettingTargetFormatter(OptionServiceFactory optionServiceFactory, IProductModelUnitCreatable productModelUnitFactory)
        {
            this.OptionServiceFactory = optionServiceFactory;
            this.ProductModelUnitFactory = productModelUnitFactory;
        }


        /// <summary>
        /// デバイス設定をターゲット機器の形式に置き換えるふるまい
        /// </summary>
        /// <param name="targetVersionInfo"></param>
        /// <param name="deviceSettings"></param>
        /// <returns></returns>
        public ProductModelUnit Format(VersionInformation targetVersionInfo, ProductModelUnit deviceSettings)
        {
            // A matching version returns the input object itself, not a copy, so changes made
            // through the result also reach the caller's original settings.
            if (this.ValidateVersion(targetVersionInfo, deviceSettings))
            {
                return deviceSettings;
            }
            else
            {
                return this.GetTargetVersionDeviceSettings(targetVersionInfo, deviceSettings);
            }
        }


        /// <summary>
        /// 目標Versionとデバイス設定のVersionが一致しているか検証
        /// </summary>
        /// <param name="versionInformation"></param>
        /// <param name="deviceSettings"></param>
        /// <returns></returns>
        private bool ValidateVersion(VersionInformation versionInformation, ProductModelUnit deviceSettings)
        {
            var formatterVersion = VersionHelper.ConvertValue(deviceSettings.Version);
            var targetVersion = VersionHelper.ConvertValue(versionInformation.FirmwareVersion);

            return formatterVersion == targetVersion;
        }


        /// <summary>
        /// 対象バージョンのデバイス設定を生成
        /// </summary>
        /// <param name="targetVersionInfo"></param>
        /// <param name="deviceSettings"></param>
        /// <returns></returns>
        private ProductModelUnit GetTargetVersionDeviceSettings(VersionInformation targetVersionInfo, ProductModelUnit deviceSettings)
        {
            var targetVersion = targetVersionInfo.FirmwareVersion;

            // Option connectors are read from the source settings before the new unit exists, so
            // the rebuilt unit gets the same option boards as the original.
            var optionConnectors = this.OptionServiceFactory.CreateService(deviceSettings.ProductModel).CreateOptionExtractor().GetOptionConnectors(deviceSettings);
            var productModelUnit = this.ProductModelUnitFactory.Create(deviceSettings.ProductModel, targetVersion, optionConnectors);
            // Values are copied only after Create has built the unit for the target version and
            // applied its option connectors.
            productModelUnit.Copy(deviceSettings);

            return productModelUnit;
        }
    }
}
