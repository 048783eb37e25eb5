/*
 * Looks up a device by its ID; DeviceQuery reads it from the solution settings.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public interface IDeviceQuery
    {
        Device GetDevice(string id);
    }
}
