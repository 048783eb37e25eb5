/*
 * Stores user settings in the registry under HKEY_CURRENT_USER, in Software, the system name from
 * resources, and Settings. It reads and writes the server port, destination directory and last
 * product.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;
using Microsoft.Win32;
using System.IO;

namespace AlvaRix.Server
{
    internal class UserSettingRegistry : IUserSettingsDirectory
    {
        private string SubKey => Path.Combine("Software", Properties.Resources.SystemName, "Settings");

        public UserSettings Load()
        {
            // CreateSubKey opens the key or creates it when it is missing, so a first run loads
            // defaults instead of failing. The port falls back to the application setting when
            // absent, and the two strings are null when absent. A port stored as anything other
            // than a DWORD makes the int cast throw.
            var registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey);
            var localhostServerPort = (int) registryKey.GetValue("LocalhostServerPort", Settings.Default.LocalhostServerPort);
            var destinationDirectory = (string) registryKey.GetValue("DestinationDirectory");
            var lastProduct = (string)registryKey.GetValue("LastProduct");

            var userSettings = new UserSettings("1", localhostServerPort, destinationDirectory, lastProduct);

            return userSettings;
        }

        public void Save(UserSettings userSettings)
        {
            var registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey);
            // An int is stored as a DWORD, which Load casts back to int. A null directory or
            // product makes SetValue throw ArgumentNullException.
            registryKey.SetValue("LocalhostServerPort", userSettings.LocalhostServerPort);
            registryKey.SetValue("DestinationDirectory", userSettings.DestinationDirectory);
            registryKey.SetValue("LastProduct", userSettings.LastProduct);
            registryKey.Close();
        }
    }
}
