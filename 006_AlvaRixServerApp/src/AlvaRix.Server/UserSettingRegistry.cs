/*
 * Keeps the same three user settings in the current user's registry under Software, the system
 * name and Settings, with the same Load and Save shape as UserSettingDirectory.
 */
using Microsoft.Win32;
using AlvaRix.Domain;
using System.IO;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;

namespace AlvaRix.Server
{
    internal class UserSettingRegistry : IUserSettingsDirectory
    {
        /// <summary>
        /// On Windows, Path.Combine joins with a backslash, which is also the registry key
        /// separator.
        /// </summary>
        private string SubKey => Path.Combine("Software", Resources.SystemName, "Settings");

        public UserSettings Load()
        {
            // CreateSubKey opens the key or creates it if it is absent, so Load also works on the
            // first run.
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(SubKey);
            // An unset port falls back to Settings.Default, while the two strings come back null;
            // a stored port that is not a DWORD makes the int cast throw.
            int localhostServerPort = (int)registryKey.GetValue("LocalhostServerPort", Settings.Default.LocalhostServerPort);
            string destinationDirectory = (string)registryKey.GetValue("DestinationDirectory");
            string lastProduct = (string)registryKey.GetValue("LastProduct");

            return new("1", localhostServerPort, destinationDirectory, lastProduct);
        }

        public void Save(UserSettings userSettings)
        {
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(SubKey);
            registryKey.SetValue("LocalhostServerPort", userSettings.LocalhostServerPort);
            registryKey.SetValue("DestinationDirectory", userSettings.DestinationDirectory);
            registryKey.SetValue("LastProduct", userSettings.LastProduct);
            registryKey.Close();
        }
    }
}
