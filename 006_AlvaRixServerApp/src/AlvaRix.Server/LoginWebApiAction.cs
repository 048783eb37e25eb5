/*
 * Handles a login Web API request by looking up the device with the given id and starting the
 * interactive login for it.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server;
internal class LoginWebApiAction
{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; init; }

    private LoginAction LoginAction { get; set; }

    public LoginWebApiAction(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
    {
        SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        LoginAction = new LoginAction(connectionDestinationInfoStores);
    }
    public void Handle(string path, string id, string dataString)
    {
        // Only id is used; path and dataString play no part.
        var device = SolutionDevicesSettingsRepository.GetDevice(id);
        LoginAction.Login(device);
    }
}
