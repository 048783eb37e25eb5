/*
 * Receives user-preset property writes for a device and routes each one to a handler. Each handler
 * parses the slot number (and, for patterns, the output) from the command ids, converts the hex
 * payload to text and saves it into the device's memory of the matching kind. Store does nothing
 * for names that Validate rejects. Cross-point and preset stores then pass the value to the
 * injected applier. An edit reads the stored cross-point memory back and dispatches a channel
 * selection. Pattern stores only save.
 */
using BRIVIRIOFlux;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System;
using System.Text.RegularExpressions;

namespace AlvaRix.Server
{
    class DeviceMemoriesStoreler
    {
        ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; set; }
        EditCrossPointAppler EditCrossPointAppler { get; set; }
        RecallPresetMemoryAppler RecallPresetMemoryAppler { get; set; }
        public DeviceMemoriesStoreler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, EditCrossPointAppler editCrossPointAppler, RecallPresetMemoryAppler recallPresetMemoryAppler)
        {
            SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
            EditCrossPointAppler = editCrossPointAppler;
                RecallPresetMemoryAppler = recallPresetMemoryAppler;
        }
        /// <summary>
        /// The match is exact and case-sensitive, so only these four names are accepted.
        /// </summary>
        public bool Validate(string propertyName)
        {
            return 
                propertyName == "property/userpreset/store_cross_point.json" ||
                propertyName == "property/userpreset/store_preset_settings.json" ||
                propertyName == "property/userpreset/store_pinp_pattern.json" ||
                propertyName == "property/userpreset/edit_cross_point.json";
        }
        public void Store(string propertyName, string id, BRIVIRIOPropertyAPIData propertyData)
        {
            var settings = SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            // The device is found by id in the current solution settings and cast to Device, which
            // throws if the search returns some other type.
            var device = (Device)settings.Devices.Search(id);

            if (propertyName== "property/userpreset/store_cross_point.json"){
                StoreCrossPointMemory(device, propertyData);
                return;
            }
            if (propertyName == "property/userpreset/store_preset_settings.json")
            {
                StorePresetMemory(device, propertyData);
                return;
            }
            if (propertyName == "property/userpreset/store_pinp_pattern.json")
            {
                StorePatternMemory(device, propertyData);
                return;
            }
            if (propertyName == "property/userpreset/edit_cross_point.json")
            {
                EditCrossPointMemory(device, propertyData);
                return;
            }
        }
        void StoreCrossPointMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // The slot number comes from the first "No_<digits>" in the first command id, so
            // "No_3" gives 3. With no match, Value is empty and int.Parse throws. The payload is
            // the second CurrentValue entry, in hex.
            var match = Regex.Match(propertyData.Command_id[0], "No_[0-9]+");
            int number = int.Parse(match.Value.Replace("No_", ""));
            string value = AsciiConverter.HexToAscii(propertyData.CurrentValue[1]);
            device.SaveMemory(DeviceMemoryType.CrossPoint, number, value, null);
            EditCrossPointAppler.Apply(device, number, value);
        }
        void EditCrossPointMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            var match = Regex.Match(propertyData.Command_id[0], "No_[0-9]+");
            int number = int.Parse(match.Value.Replace("No_", ""));
            string value = AsciiConverter.HexToAscii(propertyData.CurrentValue[1]);
            device.SaveMemory(DeviceMemoryType.CrossPoint, number, value, null);
            // Slot numbers start at 1 but the memory list is indexed from 0, so slot 3 reads
            // element 2.
            ApplyCrossPoint(device.CrossPointMemories[number-1].Memory, number);
        }
        void StorePresetMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            var match = Regex.Match(propertyData.Command_id[0], "No_[0-9]+");
            int number = int.Parse(match.Value.Replace("No_", ""));
            string value = AsciiConverter.HexToAscii(propertyData.CurrentValue[1]);
            device.SaveMemory(DeviceMemoryType.Preset, number, value, null);
            RecallPresetMemoryAppler.Apply(device, number, value);
        }
        void StorePatternMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // Here the output comes from the first command id ("OUT2" gives 2), the slot from the
            // second and the payload from the third CurrentValue entry. Only this kind passes an
            // output to SaveMemory; the others pass null.
            var outputMatch = Regex.Match(propertyData.Command_id[0], "OUT[0-9]+");
            int output = int.Parse(outputMatch.Value.Replace("OUT", ""));

            var match = Regex.Match(propertyData.Command_id[1], "No_[0-9]+");
            int number = int.Parse(match.Value.Replace("No_", ""));
            string value = AsciiConverter.HexToAscii(propertyData.CurrentValue[2]);
            device.SaveMemory(DeviceMemoryType.Pattern, number, value, output);
        }
        /// <summary>
        /// Copies the stored row for the slot into the channel-select property. Each video output,
        /// then the first audio output, gets the stored value minus one, so a stored 4 becomes 3.
        /// The loop count comes from the stored row, so Param_Video needs at least that many
        /// entries.
        /// </summary>
        void ApplyCrossPoint(ProductModelUnit memory, int number)
        {
            dynamic videoParam = memory.GetValueFromProprtyName("property/userpreset/edit_cross_point.json");
            dynamic output = memory.GetValueFromProprtyName("property/crosspoint/channel_select.json");
            int outputCount = videoParam.VideoParam[number - 1].Current.Count;
            for (int outputIndex = 0; outputIndex < outputCount; outputIndex++)
            {
                output.Output.Param_Video[outputIndex].Current = videoParam.VideoParam[number - 1].Current[outputIndex] - 1;
            }
            output.Output.Param_Audio[0].Current = videoParam.AudioParam[number - 1].Current[0] - 1;
            var path = PropertyPath.CreatePath(memory, "property/crosspoint/channel_select.json");
            // The memory unit is subscribed to a fresh Dispatcher before the channel-select value
            // is dispatched along its path.
            var disp = new Dispatcher();
            memory.Subscribe(disp);
            disp.Dispatch(path, output);
        }
    }
}
