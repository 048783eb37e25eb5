/*
 * Sets the application mode from the first value of a request and, when the new mode is online,
 * checks that the device can be reached. TrySet returns true or throws. An unreachable device puts
 * the settings back to offline mode before FailedDeviceCommunicationException is raised.
 */
using BRIVIRIO.Product;
using AlvaRix.Infrastructure;
using AlvaRix.Domain;
using System.Drawing.Text;
using Microsoft.AspNetCore.Http;
using System.Net.Http;

namespace AlvaRix.Server;

public class ConnectionModeUpdater{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository{ get;init;}
    private WebAppSettingList WebAppSettings{ get;init;}
    private ConnectableDeviceValidater Validater{ get;init;}
    public ConnectionModeUpdater(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, WebAppSettingList webAppSettings,ConnectableDeviceValidater validater) {        
        SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        WebAppSettings = webAppSettings;
        Validater = validater;
    }

    /// <summary>
    /// In offline mode versionInformation stays null. Callers use that null, not the return value,
    /// to tell that no device connection was made.
    /// </summary>
    public bool TrySet(string id,BRIVIRIOPropertyAPIData propertyData,out VersionInformation versionInformation)
    {
        versionInformation = null;

        WebAppSettings.UpdateApplicationMode(propertyData.CurrentValue[0]);

        if(!WebAppSettings.OnlineMode)
        {
            return true;
        }

        if(!TryConnection(id,out versionInformation))
        {
            WebAppSettings.SetOfflineMode();
            throw new FailedDeviceCommunicationException();
        }

        return true;
    }

    private bool TryConnection(string id, out VersionInformation versionInformation)
    {
        Device device = SolutionDevicesSettingsRepository.GetSolutionDevicesSettings().Devices.Search(id);
        return Validater.Validate(device, out  versionInformation);
    }
}
