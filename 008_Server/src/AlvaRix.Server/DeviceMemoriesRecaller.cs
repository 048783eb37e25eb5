/*
 * Turns a write to one of five memory-recall property names into one or more memory recalls on the
 * addressed device. Validate checks whether a name is one of those five. Recall loads the solution
 * device settings, finds the device by id and picks a helper by the same name. Each helper reads
 * numbers or labels from the Command_id strings with regular expressions and calls
 * device.RecallMemory with a memory type, an index and a third argument.
 */
using AlvaRix.Domain;
using System.Text.RegularExpressions;

namespace AlvaRix.Server
{
    internal class DeviceMemoriesRecaller
    {
        /// <summary>
        /// Set once by the constructor. Recall reads settings through it on every call rather than
        /// caching them.
        /// </summary>
        ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; set; }

        public DeviceMemoriesRecaller(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository)
        {
            SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        }

        public bool Validate(string propertyName)
        {
            return propertyName == "property/userpreset/recall_cross_point.json"
                || propertyName == "property/userpreset/recall_preset_settings.json"
                || propertyName == "property/userpreset/recall_pinp_pattern.json"
                || propertyName == "property/crosspoint/pinp_pattern_select.json"
                || propertyName == "property/crosspoint/recall_crosspoint.json";
        }

        /// <summary>
        /// Meant to be called after Validate returns true. For any other name it still loads the
        /// settings and searches for the device, but recalls nothing.
        /// </summary>
        public void Recall(string propertyName, string id, BRIVIRIOPropertyAPIData propertyData)
        {
            var sds = SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            var device = sds.Devices.Search(id);

            if (propertyName == "property/userpreset/recall_cross_point.json")
            {
                RecallCrossPointMemory(device, propertyData);
            }
            else if (propertyName == "property/crosspoint/recall_crosspoint.json")
            {
                RecallCrossPointMemory2(device, propertyData);
            }
            else if (propertyName == "property/userpreset/recall_preset_settings.json")
            {
                RecallPresetMemory(device, propertyData);
            }
            else if (propertyName == "property/userpreset/recall_pinp_pattern.json")
            {
                RecallPatternMemory(device, propertyData);
            }
            else if (propertyName == "property/crosspoint/pinp_pattern_select.json")
            {
                RecallPatternMemory2(device, propertyData);
            }
        }

        private void RecallCrossPointMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // cp -1-
            Match match1 = Regex.Match(propertyData.Command_id[0], "No_[0-9]+");
            // For example, "No_3" becomes "3" and then 3. If nothing matches, Value is empty and
            // int.Parse throws FormatException.
            int cpIndex = int.Parse(match1.Value.Replace("No_", ""));
            device.RecallMemory(DeviceMemoryType.CrossPoint, cpIndex, null);
        }

        private void RecallCrossPointMemory2(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // Takes the first run of digits anywhere in the first command id, with no prefix
            // required.
            Match match1 = Regex.Match(propertyData.Command_id[0], "[0-9]+");
            int cpIndex = int.Parse(match1.Value);
            device.RecallMemory(DeviceMemoryType.CrossPoint, cpIndex, null);
        }

        private void RecallPresetMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // pr -1-
            Match match1 = Regex.Match(propertyData.Command_id[0], "No_[0-9]+");
            int prIndex = int.Parse(match1.Value.Replace("No_", ""));

            // cp -2-
            Match match2 = Regex.Match(propertyData.Command_id[1], "RECALL_PRESET_SETTINGS_CP_[A-Z0-9]+");
            string cpIndexLabel = match2.Value.Replace("RECALL_PRESET_SETTINGS_CP_", "");
            // "NON" recalls only the preset. "PRESET" passes the crosspoint channel_select
            // property name as the third argument. A label with digits recalls the preset and then
            // that cross point. Any other label recalls nothing.
            if (cpIndexLabel == "NON")
            {
                device.RecallMemory(DeviceMemoryType.Preset, prIndex, null);
            }
            else if (cpIndexLabel == "PRESET")
            {
                device.RecallMemory(DeviceMemoryType.Preset, prIndex, "CROSSPOINT:property/crosspoint/channel_select.json");
            }
            else if (Regex.IsMatch(cpIndexLabel, "[0-9]+"))
            {
                // The preset is recalled first, so the cross point recall comes after it.
                device.RecallMemory(DeviceMemoryType.Preset, prIndex, null);
                int cpIndex = int.Parse(cpIndexLabel);
                device.RecallMemory(DeviceMemoryType.CrossPoint, cpIndex, null);
            }
        }

        private void RecallPatternMemory(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            // out -1-
            Match match1 = Regex.Match(propertyData.Command_id[0], "OUT[0-9]+");
            // For example, "OUT2" gives output 2, which is passed as the third argument of the
            // pattern recall.
            int outIndex = int.Parse(match1.Value.Replace("OUT", ""));

            // ptn -2-
            Match match2 = Regex.Match(propertyData.Command_id[1], "NO_[0-9]+");
            int ptnIndex = int.Parse(match2.Value.Replace("NO_", ""));

            // cp -3-
            Match match3 = Regex.Match(propertyData.Command_id[2], "RECALL_PATTERN_SETTINGS_CP_[A-Z0-9]+");
            string cpIndexLabel = match3.Value.Replace("RECALL_PATTERN_SETTINGS_CP_", "");
            // Unlike presets, there is no "PRESET" label here. Only "NON" or a numeric label leads
            // to a recall.
            if (cpIndexLabel == "NON")
            {
                device.RecallMemory(DeviceMemoryType.Pattern, ptnIndex, outIndex);
            }
            else if (Regex.IsMatch(cpIndexLabel, "[0-9]+"))
            {
                device.RecallMemory(DeviceMemoryType.Pattern, ptnIndex, outIndex);
                int cpIndex = int.Parse(cpIndexLabel);
                device.RecallMemory(DeviceMemoryType.CrossPoint, cpIndex, null);
            }
        }

        private void RecallPatternMemory2(Device device, BRIVIRIOPropertyAPIData propertyData)
        {
            Match match1 = Regex.Match(propertyData.Command_id[0], "[0-9]+");
            var ptnIndex = int.Parse(match1.Value);
            // The output argument is always 1 on this path; the command id supplies only the
            // pattern number.
            device.RecallMemory(DeviceMemoryType.Pattern, ptnIndex, 1);
        }
    }
}
