/*
 * Holds the solution's device settings. It loads them from a solution directory, saves them,
 * switches to another directory, takes a memory initializer, and exposes an Updated event.
 */
namespace AlvaRix.Domain
{
    public interface ISolutionDevicesSettingsRepository
    {
        event EventHandler Updated;

        SolutionDevicesSettings GetSolutionDevicesSettings();
        void Load(string solutionDirectoryPath);
        void Save();
        void ChangeDirectory(string destinationDirectory);
        void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer);
    }
}
