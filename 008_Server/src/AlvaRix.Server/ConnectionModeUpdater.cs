/*
 * Switches the shared web app settings between online and offline mode from a web API write, and
 * when the result is online it checks that the addressed device answers before accepting that.
 * TrySet applies the requested mode first, then TryConnection looks the device up by id in the
 * repository's current settings and hands it to the connectable-device validator. A failed check
 * puts the settings back into offline mode before throwing, so the caller gets the exception with
 * offline mode already set.
 */
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.Net.NetworkInformation;

namespace AlvaRix.Server
{
    public class ConnectionModeUpdater
    {
        private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository {  get; set; }
        private WebAppSettingList WebAppSettings { get; set; }
        private ConnectableDeviceValidater Validater { get; set; }

        public ConnectionModeUpdater(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, WebAppSettingList webAppSettings, ConnectableDeviceValidater validater)
        {
            this.SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
            this.WebAppSettings = webAppSettings;
            this.Validater = validater;
        }

        /// <summary>
        /// Returns true on every path that ends normally; failure is reported only by
        /// FailedDeviceCommunicationException.
        /// </summary>
        public bool TrySet(string id, BRIVIRIOPropertyAPIData propertyData)
        {
            WebAppSettings.UpdateApplicationMode(propertyData.CurrentValue[0]);

            if (!WebAppSettings.OnlineMode) { return true; }

            if (!TryConnection(id))
            {
                this.WebAppSettings.SetOfflineMode();
                throw new FailedDeviceCommunicationException();
            }
            return true;
        }

        private bool TryConnection(string id)
        {
            SolutionDevicesSettings solutionDevicesSettings = SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            Device device = solutionDevicesSettings.Devices.Search(id);
            BRIVIRIO.Product.VersionInformation information = null;
            return Validater.Validate(device, out information);
        }
    }
}
