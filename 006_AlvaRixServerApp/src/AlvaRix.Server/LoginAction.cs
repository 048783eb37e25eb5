/*
 * Logs in to a device by getting its HTTP client and handing it to DeviceLogin, which holds the
 * store group given at construction.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server;
internal class LoginAction
{
    private DeviceLogin DeviceLogin { get; set; }
    public LoginAction(ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
    {
        DeviceLogin = new DeviceLogin(connectionDestinationInfoStores);
    }
    public void Login(Device device)
    {
        var client = DeviceHttpClient.GetClient(device);
        DeviceLogin.Login(client);
    }
}
