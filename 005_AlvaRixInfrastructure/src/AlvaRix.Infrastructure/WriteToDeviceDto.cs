/*
 * Holds the address, port, model settings and bitmap payload needed to write to a device, with
 * Create taking them from a Device.
 */
using BRIVIRIO.Product;

using AlvaRix.Domain;


namespace AlvaRix.Infrastructure
{
    public class WriteToDeviceDto
    {
        public string IPAddress { get; private set; }
        public int Port { get; private set; }
        public ProductModelUnit DeviceSettings { get; private set; }
        public SendingBitmapBodyGroup SendingBitmapBodyGroup { get; private set; }
        /// <summary>
        /// ProductModel isn't stored separately; each read goes through DeviceSettings.
        /// </summary>
        public string ProductModel { get => DeviceSettings.ProductModel; }
        public WriteToDeviceDto(string iPAddress, int port, ProductModelUnit deviceSettings, SendingBitmapBodyGroup sendingBitmapBodyGroup)
        {
            this.IPAddress = iPAddress;
            this.Port = port;
            this.DeviceSettings = deviceSettings;
            this.SendingBitmapBodyGroup = sendingBitmapBodyGroup;
        }

        /// <summary>
        /// Create reads the Device's four values once, at call time, so later reassignment of the
        /// Device's properties doesn't change this object.
        /// </summary>
        public static WriteToDeviceDto Create(Device device)
        {
            return new WriteToDeviceDto(device.IPAddress, device.Port, device.DeviceSettings, device.SendingBitmapBodyGroup);
        }
    }
}
