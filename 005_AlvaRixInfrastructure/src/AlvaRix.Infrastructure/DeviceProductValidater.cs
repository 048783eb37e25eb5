/*
 * Checks over a LAN connection that a device is powered on and is the product model its settings
 * expect, and returns the model and firmware version read from the device. Validate opens the
 * connection, runs ValidatePower on it first, and queries version data only if the power check
 * passes.
 */
using BRIVIRIO.IO;
using BRIVIRIO.Product;

using AlvaRix.Domain;

using System;

namespace AlvaRix.Infrastructure
{
    public class DeviceProductValidater
    {
        private readonly int PortNumber = 1100;
        private readonly int TimeoutSecound = 3000;
        public bool Validate(Device device, out VersionInformation versionInformation)
        {
            // versionInformation stays null on every false return that happens before the version
            // reply is parsed.
            versionInformation = null;
            var client = new LANConnection(device.IPAddress, PortNumber);
            if (!ValidatePower(client))
            {
                return false;
            }
            var version = client.SendMessage("@GIV", true, TimeoutSecound, true);
            if (!version.IsSuccess){
                return false;
            }
            var deviceInfomation = version.Message.Split(',');
            // For a reply "A,M1,2.0", the model is "M1" and the firmware is "2.0", and field 0 is
            // ignored; a reply with fewer than three fields throws instead of returning false.
            var productModel = deviceInfomation[1];
            var firmVersion = deviceInfomation[2];
            versionInformation = new VersionInformation(productModel, firmVersion);
            // When the models differ, the result is false but versionInformation is still set from
            // the device's reply.
            return device.DeviceSettings.ProductModel == productModel;
        }

        public bool ValidatePower(LANConnection client)
        {
            var message = client.SendMessage("@GDS", true, TimeoutSecound, true);
            if (!message.IsSuccess)
            {
                return false;
            }
            var powerInformation = message.Message.Split(',');
            // Power counts as on only when the second comma-separated field parses to 1; a
            // non-numeric field makes int.Parse throw.
            return int.Parse(powerInformation[1]) == 1;
        }
    }
}
