/*
 * Wraps the ordinary device settings handler for device memory properties and adds one recall or
 * store step, chosen by property name. The recaller and the storer share the repository passed in.
 */
using AlvaRix.Domain;
using AlvaRix.Application;
using BRIVIRIOFlux;

namespace AlvaRix.Server;

/// <summary>
/// SetValue of the device memories' properties: the setting is updated as any other, then the memory is stored or
/// recalled (DeviceMemoriesStoreler, DeviceMemoriesRecaller).
/// </summary>
internal class DeviceMemoriesWebApiActionHandler : ISetValueWebApiActionHandler
{
    private DeviceSettingsActionWebApiActionHandler Handler { get; init; }
    private DeviceMemoriesRecaller DeviceMemoriesRecaller { get; init; }
    private DeviceMemoriesStoreler DeviceMemoriesStoreler { get; init; }

    public DeviceMemoriesWebApiActionHandler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, Dispatcher dispatcher, DeviceSettingsActionWebApiActionHandler handler)
    {
        Handler = handler;
        DeviceMemoriesRecaller = new DeviceMemoriesRecaller(solutionDevicesSettingsRepository);
        // The storer also gets appliers built on the dispatcher for cross-point editing and preset
        // recall; the recaller needs only the repository.
        DeviceMemoriesStoreler = new DeviceMemoriesStoreler(solutionDevicesSettingsRepository, new EditCrossPointAppler(dispatcher), new RecallPresetMemoryAppler(dispatcher));
    }

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        // Runs for every property, memory property or not, and always before the recall or store.
        Handler.Handle(id, propertyName, propertyData);

        // Recall is tested first, so a name both would accept is only recalled; a name neither
        // accepts gets the ordinary handling alone.
        if (DeviceMemoriesRecaller.Validate(propertyName))
        {
            DeviceMemoriesRecaller.Recall(propertyName, id, propertyData);
        }
        else if (DeviceMemoriesStoreler.Validate(propertyName))
        {
            DeviceMemoriesStoreler.Store(propertyName, id, propertyData);
        }
    }
}
