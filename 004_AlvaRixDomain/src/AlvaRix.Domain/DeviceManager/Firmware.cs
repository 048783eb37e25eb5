/*
 * Immutable pairing of a product model name with one firmware version string.
 */
using BRIVIRIO.Utility;

namespace AlvaRix.Domain;

public class Firmware
{
    public string ProductModel { get; private set; }
    public string Version { get; private set; }
 
    public Firmware(
        string productModel, string version)
    {
        this.ProductModel = productModel;
        this.Version = version;
    }
}
