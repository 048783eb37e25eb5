/*
 * Contract for logging a client in and checking returned HTML.
 */
namespace AlvaRix.Infrastructure
{
    public interface IDeviceLogin
    {
        bool ValidateHtmlText(DeviceHttpClient client, string htmlText);
        void Login(DeviceHttpClient client);
    }
}
