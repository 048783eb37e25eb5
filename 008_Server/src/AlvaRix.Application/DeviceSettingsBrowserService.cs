using System.Diagnostics;

namespace AlvaRix.Application
{
    /// <summary>
    /// Starts this server and opens the system's browser at its page for a device.
    /// </summary>
    public class DeviceSettingsBrowserService
    {
        private UserSettingsService UserSettingsService { get; set; }

        private Action StartServerAction { get; set; }

        private Action ShutdownAction { get; set; }

        public DeviceSettingsBrowserService(UserSettingsService userSettingsService, Action startServerAction, Action shutdownAction)
        {
            UserSettingsService = userSettingsService;
            StartServerAction = startServerAction;
            ShutdownAction = shutdownAction;
        }

        public void StartServer()
        {
            StartServerAction();
        }

        /// <summary>
        /// When the model's series has other web pages than the last one, the server is started again to serve them.
        /// </summary>
        public void OpenBrowser(string id, string model, bool isCompleteUpdateProduct)
        {
            if (isCompleteUpdateProduct)
            {
                ShutdownAction();
                StartServerAction();
            }
            var page = $"http://localhost:{UserSettingsService.GetLocalhostServerPort()}/APIPayload2/Index?id={id}";
            // Mono's shell execute does not hand an address on to xdg-open (the system's opener on Linux): it is started itself there.
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", page) : new ProcessStartInfo(page));
        }
    }
}
