/*
 * Gives the user settings and saves them.
 */
namespace AlvaRix.Domain
{
    public interface IUserSettingsRepository
    {
        UserSettings GetUserSettings();
        void Save();
    }
}
