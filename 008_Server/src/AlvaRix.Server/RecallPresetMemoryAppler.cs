/*
 * Recalls a user preset by setting its entry active in the device's recall preset settings and
 * dispatching the whole modified settings object to that property's path.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    internal class RecallPresetMemoryAppler
    {
        private BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }

        public RecallPresetMemoryAppler(BRIVIRIOFlux.Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public void Apply(Device device, int number, string name)
        {
            dynamic param = device.DeviceSettings.GetValueFromProprtyName("property/userpreset/recall_preset_settings.json");
            // number is 1-based: number 1 sets Param[0].
            param.Param[number - 1].active = true;

            string path = PropertyPath.CreatePath(device.DeviceSettings, "property/userpreset/recall_preset_settings.json");
            Dispatcher.Dispatch(path, param);
        }
    }
}
