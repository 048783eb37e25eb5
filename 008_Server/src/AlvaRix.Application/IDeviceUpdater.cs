/*
 * Renames a device, or changes the model, firmware version and option connectors it targets.
 */
using AlvaRix.Domain;

namespace AlvaRix.Application
{
    public interface IDeviceUpdater
    {
        void UpdateName(string id, string name);

        void UpdateTargetFirmware(string id, string model, string version, OptionConnectorGroup optionConnectors);
    }
}
