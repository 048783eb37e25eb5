/*
 * Loads and saves the user settings.
 */
namespace AlvaRix.Domain
{
    public interface IUserSettingsDirectory
    {
        UserSettings Load();
        void Save(UserSettings userSettings);
    }
}
