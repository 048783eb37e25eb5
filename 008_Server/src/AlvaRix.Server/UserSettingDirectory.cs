/*
 * Maps UserSettings to and from the application's settings store. Load builds a settings object
 * with the fixed id "1" from the stored port, destination directory and last product. Save copies
 * the same three values back and persists them.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;

namespace AlvaRix.Server
{
    class UserSettingDirectory : IUserSettingsDirectory
    {
        public UserSettings Load()
        {
            var localhostServerPort = Settings.Default.LocalhostServerPort;
            var destinationDirectory = Settings.Default.DestinationDirectory;
            var lastProduct = Settings.Default.LastProduct;
            var userSettings = new UserSettings("1",localhostServerPort, destinationDirectory,lastProduct);
            return userSettings;
        }

        public void Save(UserSettings userSettings)
        {
            Settings.Default.LocalhostServerPort = userSettings.LocalhostServerPort;
            Settings.Default.DestinationDirectory = userSettings.DestinationDirectory;
            Settings.Default.LastProduct = userSettings.LastProduct;
            Settings.Default.Save();
            // Reload rereads the persisted values, so later reads of Settings.Default show what
            // was just saved.
            Settings.Default.Reload();
        }


    }
}
