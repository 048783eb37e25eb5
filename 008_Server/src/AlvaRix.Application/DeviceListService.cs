/*
 * Keeps a reference to the current solution's device list and looks devices up in it by ID.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    /// <summary>
    /// The devices of the current solution, followed through the event register when another solution is loaded.
    /// </summary>
    public class DeviceListService
    {
        private DeviceList Devices { get; set; }

        public DeviceListService(ISolutionDevicesSettingsRepository repository, ISolutionDevicesSettingsEventRegister eventRegister)
        {
            Devices = repository.GetSolutionDevicesSettings().Devices;
            // Without this action the service would go on using the list of the solution it was
            // built with.
            eventRegister.AddEventRegisterAction(solutionDevicesSettings => Devices = solutionDevicesSettings.Devices);
        }

        public string GetProductID(string id)
        {
            return Devices.Search(id).DeviceSettings.ProductID;
        }

        public void Update(string id, DeviceInformation deviceInformation)
        {
            var device = Devices.Search(id);
            // Copies the name, MAC address, IP address, port and serial number into the device,
            // one update call each.
            device.UpdateName(deviceInformation.Name);
            device.UpdateMACAddress(deviceInformation.MACAddress);
            device.UpdateIPAddress(deviceInformation.IPAddress);
            device.UpdatePort(deviceInformation.Port);
            device.UpdateSerialNumber(deviceInformation.SerialNumber);
        }
    }
}
