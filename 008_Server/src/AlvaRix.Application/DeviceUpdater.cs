/*
 * Changes a device of the current solution, its name or its target firmware, reading the settings
 * from the repository on each call.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public class DeviceUpdater : IDeviceUpdater
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        public DeviceUpdater(ISolutionDevicesSettingsRepository repository)
        {
            Repository = repository;
        }

        public void UpdateName(string id, string name)
        {
            Repository.GetSolutionDevicesSettings().Devices.Search(id).UpdateName(name);
        }

        /// <summary>
        /// Gives the device new settings of this model, firmware and option connectors, unless it has them already.
        /// </summary>
        public void UpdateTargetFirmware(string id, string model, string version, OptionConnectorGroup optionConnectors)
        {
            var solutionDevicesSettings = Repository.GetSolutionDevicesSettings();
            if (solutionDevicesSettings.ContainsSameFirmwareAndHardwareDevice(id, model, version, optionConnectors))
            {
                // Returning here skips NewDeviceSettings, so choosing the same model, version and
                // boards again leaves the settings untouched.
                return;
            }
            solutionDevicesSettings.NewDeviceSettings(id, model, version, optionConnectors);
        }
    }
}
