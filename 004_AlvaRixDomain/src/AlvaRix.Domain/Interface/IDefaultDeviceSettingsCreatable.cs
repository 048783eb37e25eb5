/*
 * Creates a product model unit that holds default device settings.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public interface IDefaultDeviceSettingsCreatable
    {
        ProductModelUnit CreateDefault();
    }
}
