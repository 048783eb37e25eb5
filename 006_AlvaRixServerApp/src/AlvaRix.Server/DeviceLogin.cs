/*
 * Logs in to a device interactively: a modal form collects user ID and password, LoginRunner
 * exchanges them for a session ID, and both are stored under the client's device ID.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server;
public class DeviceLogin : AlvaRix.Infrastructure.IDeviceLogin
{
    private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; set; }
    private LoginStatusValidater Validater { get; set; } = new LoginStatusValidater();

    public DeviceLogin(ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
    {
        ConnectionDestinationInfoStores = connectionDestinationInfoStores;
    }
    public bool ValidateHtmlText(AlvaRix.Infrastructure.DeviceHttpClient client, string htmlText)
    {
        // The client is not used; the result rests only on the HTML text matching the login-page
        // pattern.
        return Validater.VaidateHtmlText(htmlText);
    }
    public void Login(AlvaRix.Infrastructure.DeviceHttpClient client)
    {
        var loginForm = new LoginForm();
        loginForm.ShowDialog();
        var userId = loginForm.UserID;
        var password = loginForm.Password;
        var sessionID = new AlvaRix.Infrastructure.LoginRunner(client).Login(userId, password);
        // A null or empty session ID counts as a failed login and throws, leaving the stored
        // credentials and session unchanged.
        if (string.IsNullOrEmpty(sessionID))
        {
            throw new Infrastructure.FailedDeviceCommunicationException();
        }
        var loginInformation = new LoginInformation(userId, password);
        ConnectionDestinationInfoStores[client.DeviceID].UpdateLoginInformation(loginInformation);
        ConnectionDestinationInfoStores[client.DeviceID].UpdateSessionID(sessionID);
    }
}
