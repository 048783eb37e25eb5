/*
 * Copies the device's current crosspoint channel selection into one user preset slot, renames that
 * slot, and hands the updated preset property with its path to the dispatcher.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    internal class EditCrossPointAppler
    {
        Dispatcher Dispatcher { get; set; }

        public EditCrossPointAppler(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public void Apply(Device device, int number, string name)
        {
            var presetsProperty = device.DeviceSettings.GetValueFromProprtyName("property/userpreset/edit_cross_point.json");
            var channelProperty = device.DeviceSettings.GetValueFromProprtyName("property/crosspoint/channel_select.json");

            // The preset number is 1-based, so preset 1 uses index 0.
            presetsProperty.Name[number - 1].Current = name;

            // The loop copies only as many video entries as this preset slot already holds.
            int videoCount = presetsProperty.VideoParam[number - 1].Current.Count;
            for (int i = 0; i <= videoCount - 1; i++)
                presetsProperty.VideoParam[number - 1].Current[i] = channelProperty.Output.Param_Video[i].Current + 1;

            // Only the first audio entry is copied.
            presetsProperty.AudioParam[number - 1].Current[0] = channelProperty.Output.Param_Audio[0].Current + 1;

            var path = PropertyPath.CreatePath(device.DeviceSettings, "property/userpreset/edit_cross_point.json");
            Dispatcher.Dispatch(path, presetsProperty);

        }
    }
}
