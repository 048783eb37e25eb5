/*
 * Lists the IDs of the current solution's devices in device-list order, reading the repository
 * again on each call.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public class DeviceIDListService
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        public DeviceIDListService(ISolutionDevicesSettingsRepository repository)
        {
            Repository = repository;
        }

        public List<string> GetList()
        {
            return Repository.GetSolutionDevicesSettings().Devices.Select(s => s.ID).ToList();
        }
    }
}
