/*
 * Loads one named property into a product model unit.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public interface IDeviceDataLoader
    {
        void LoadProperty(ProductModelUnit productModelUnit, string propetyName);
    }
}
