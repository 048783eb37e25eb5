/*
 * Finds a device by ID in the repository's solution settings, fetched on each call so a newly
 * loaded solution is seen.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public class DeviceQuery : IDeviceQuery
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        public DeviceQuery(ISolutionDevicesSettingsRepository repository)
        {
            Repository = repository;
        }

        public Device GetDevice(string id)
        {
            return Repository.GetSolutionDevicesSettings().Devices.Search(id);
        }
    }
}
