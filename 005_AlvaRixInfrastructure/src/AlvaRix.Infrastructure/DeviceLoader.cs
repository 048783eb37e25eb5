/*
 * Loads a device's settings through DeviceDataLoader. Single-property and multi-property loads are
 * followed by the match applier built from the device's patterns, but a full Load is not.
 */
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class DeviceLoader
    {
        private DeviceDataLoader DeviceDataLoader { get; set; }
        private InLoadingDeviceNeededMatchApplier InLoadingDeviceNeededMatchApplier { get;set; }
        public DeviceLoader(DeviceDataLoader deviceDataLoader, InLoadingDeviceNeededMatchPatternGroup matchPatterns)
        {
            this.DeviceDataLoader = deviceDataLoader;
            this.InLoadingDeviceNeededMatchApplier = new InLoadingDeviceNeededMatchApplier(deviceDataLoader, matchPatterns);
        }

        public void Load(Device device,IProgressBarFormProcessClient progressBarClient)
        {
            this.DeviceDataLoader.Load(device.DeviceSettings, progressBarClient);
        }
        public void LoadProperties(Device device, params string[] propertyNames)
        {
            this.DeviceDataLoader.LoadProperties(device.DeviceSettings, propertyNames);
            // Runs after the load completes, with the same property names.
            this.InLoadingDeviceNeededMatchApplier.Apply(device,propertyNames);
        }
        public void LoadProperty(Device device, string propertyName)
        {
            this.DeviceDataLoader.LoadProperty(device.DeviceSettings, propertyName);
            this.InLoadingDeviceNeededMatchApplier.Apply(device, propertyName);

        }

    }
}
