/*
 * Loads and saves solution device settings in a directory, and takes a device memory initializer.
 */
namespace AlvaRix.Domain
{
    public interface ISolutionDirectory
    {
        SolutionDevicesSettings Load(string solutionDirectoryPath);
        void Save(string destinationDirectory, SolutionDevicesSettings solutionDevicesSettings);
        void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer);
    }
}
