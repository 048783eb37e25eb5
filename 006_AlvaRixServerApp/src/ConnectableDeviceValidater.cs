/*
 * Decides whether a device can be connected: first the product check, which also yields the
 * version information, then a check of its option connectors against that version.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

public class ConnectableDeviceValidater
{
    private OptionServiceFactory OptionServiceFactory { get; set; }
    private DeviceProductValidater Validater { get; set; } = new DeviceProductValidater();

    public ConnectableDeviceValidater(OptionServiceFactory optionServiceFactory)
    {
        OptionServiceFactory = optionServiceFactory;
    }

    public bool Validate(Device device, out BRIVIRIO.Product.VersionInformation versionInformation)
    {
        // A failed product check returns false at once and skips the option check.
        if (!ValidateProduct(device, out versionInformation)) { return false; }
        if (!ValidateOptionConnectors(device, versionInformation)) { return false; }
        return true;
    }
    private bool ValidateProduct(Device device, out BRIVIRIO.Product.VersionInformation versionInformation)
    {
        return Validater.Validate(device, out versionInformation);
    }
    private bool ValidateOptionConnectors(Device device, BRIVIRIO.Product.VersionInformation versionInformation)
    {
        var deviceHttpClient = DeviceHttpClient.GetClient(device);
        var service = OptionServiceFactory.CreateService(device.ProductModel);
        // When the factory gives no service for the device's product model, the option check
        // passes.
        if (service is not { })
        {
            return true;
        }
        // The validater receives the client's Get method as a delegate, so it can request device
        // paths through that client itself.
        var validater = service.CreateOptionValidater(deviceHttpClient.Get);
        return validater.Validate(device, versionInformation);
    }
}
