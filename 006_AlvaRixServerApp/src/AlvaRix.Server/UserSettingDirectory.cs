/*
 * Keeps user settings in the application's Settings.Default store. Load copies the port,
 * destination directory and last product into a UserSettings whose first value is the fixed "1",
 * and Save writes those three values back.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;

namespace AlvaRix.Server
{
    internal class UserSettingDirectory : IUserSettingsDirectory
    {
        public UserSettings Load()
        {
            int localhostServerPort = Settings.Default.LocalhostServerPort;
            string destinationDirectory = Settings.Default.DestinationDirectory;
            string lastProduct = Settings.Default.LastProduct;

            return new("1", localhostServerPort, destinationDirectory, lastProduct);
        }

        public void Save(UserSettings userSettings)
        {
            Settings.Default.LocalhostServerPort = userSettings.LocalhostServerPort;
            Settings.Default.DestinationDirectory = userSettings.DestinationDirectory;
            Settings.Default.LastProduct = userSettings.LastProduct;
            // Save persists the values and Reload then reads the persisted store back, so the
            // in-memory settings match what was written.
            Settings.Default.Save();
            Settings.Default.Reload();
        }
    }
}
