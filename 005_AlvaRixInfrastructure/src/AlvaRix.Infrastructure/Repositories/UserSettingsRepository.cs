/*
 * Keeps one UserSettings instance in memory. Load replaces it with what IUserSettingsDirectory
 * returns, and Save writes the current instance back. Update swaps the instance without touching
 * storage, so changes persist only after a later Save.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace AlvaRix.Infrastructure
{
    public class UserSettingsRepository : IUserSettingsRepository
    {
        private UserSettings UserSettings { get; set;}
        private IUserSettingsDirectory UserSettingsDirectory { get; set; }

        public UserSettingsRepository(UserSettings userSettings,IUserSettingsDirectory userSettingsDirectory)
        {
            this.UserSettings = userSettings;
            this.UserSettingsDirectory = userSettingsDirectory;
        }

        public UserSettings GetUserSettings()
        {
            return UserSettings;
        }

        public void Load()
        {
            // Whatever the directory returns, including null, becomes the current value.
            UserSettings = this.UserSettingsDirectory.Load();
        }

        public void Save()
        {
            UserSettingsDirectory.Save(UserSettings);
        }

        public void Update(UserSettings userSettings)
        {
            this.UserSettings = userSettings;
        }
    }
}
