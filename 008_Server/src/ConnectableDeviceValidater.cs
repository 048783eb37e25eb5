/*
 * Decides whether a device can be connected. It first validates the product, which also yields
 * version information, and then validates the device's option connector settings, stopping at the
 * first failure. Models with no option service pass the second check.
 */
using BRIVIRIO.Product;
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

    public bool Validate(Device device, out VersionInformation versionInformation)
    {
        // If this check fails, versionInformation still carries whatever the product validator
        // assigned.
        if (!ValidateProduct(device, out versionInformation))
        {
            return false;
        }

        if (!ValidateOptionConnectors(device))
        {
            return false;
        }

        return true;
    }
    
    private bool ValidateProduct(Device device, out VersionInformation versionInformation)
    {
        return Validater.Validate(device, out versionInformation);
    }


    private bool ValidateOptionConnectors(Device device)
    {
        var client = DeviceHttpClient.GetClient(device);
        var optionService = OptionServiceFactory.CreateService(device.ProductModel);
        // A null service means this model has no options to check, so the device passes.
        if (optionService == null)
        {
            return true;
        }
        // The client's Get method is passed as a delegate, so the validator decides when and what
        // to read from the device.
        var optionValidater = optionService.CreateOptionValidater(client.Get);
        return optionValidater.Validate(device.DeviceSettings);
    }
    
    
}
