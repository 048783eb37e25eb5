/*
 * Reads and writes the localhost server port and the last product in the user settings. Each
 * change sets the value on the settings object and saves the repository at once, so no separate
 * save call is needed.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public class UserSettingsService
    {
        private IUserSettingsRepository Repository { get; set; }

        public UserSettingsService(IUserSettingsRepository repository)
        {
            Repository = repository;
        }

        public int GetLocalhostServerPort()
        {
            return Repository.GetUserSettings().LocalhostServerPort;
        }

        public void ChangeLocalhostServerPort(int port)
        {
            Repository.GetUserSettings().LocalhostServerPort = port;
            Repository.Save();
        }

        public string GetLastProduct()
        {
            return Repository.GetUserSettings().LastProduct;
        }

        public void ChangeLastProduct(string product)
        {
            Repository.GetUserSettings().LastProduct = product;
            Repository.Save();
        }
    }
}
