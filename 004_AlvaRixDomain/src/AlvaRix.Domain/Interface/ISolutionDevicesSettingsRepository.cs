namespace AlvaRix.Domain
{
    public interface ISolutionDevicesSettingsRepository
    {
        event EventHandler Updated;

        SolutionDevicesSettings GetSolutionDevicesSettings();
        Device GetDevice(string id);
        void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer);
    }
}
