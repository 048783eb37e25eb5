/*
 * Writes one device into its own folder named by the device ID. The folder gets an XML device.txt
 * built from DeviceInformation, and a property file holding only the settings that differ from
 * their defaults. The cross point, preset and pattern memory groups are then saved through the
 * memory group saver.
 */
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{
    public class SaveDeviceAction
    {
        public void SaveDevice(string directory, Device device) {
            var directoryName = CreateDeviceDirectory(directory, device).FullName;
            WriteDeviceFile(directoryName, device);
            WritePropertyFile(directoryName ,device);
            WriteDeviceMemories(directoryName, device);
        }

        private void WriteDeviceFile(string directoryName, Device device) {
            var deviceInfo = new DeviceInformation(device);
            var serializer = new DataContractSerializer(typeof(DeviceInformation));
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(directoryName, "device.txt"))) {
                serializer.WriteObject(writer, deviceInfo);
            }
        }


        private void WritePropertyFile(string directoryName, Device device) {

            TemporaryFileWriter writer = new TemporaryFileWriter(directoryName);

            var deviceSetting = device.DeviceSettings;
            foreach (var path in deviceSetting.GetPathes()) {
                // The product ID entry is never written; it is skipped before any value or default
                // lookup.
                if (deviceSetting.ProductID == path) {
                    continue;
                }
                var value = deviceSetting.GetValue(path);
                var v = value.ToString();
                var d = deviceSetting.GetDefaultValue(path).ToString();
                // Values are compared by their ToString text, so a setting counts as default
                // whenever its text matches the default's text.
                if (v == d) {
                    continue;
                }
                // The key is the second comma-separated segment of the path, so "Input,Gain" gives
                // "Gain". A path with no comma throws IndexOutOfRangeException.
                var key = path.Split(',')[1];
                writer.Write(key, value);
            }

        }

        private void WriteDeviceMemories(string directoryName, Device device) {
            var memoryGroupAction = new SaveDeviceMemoryGroupAction();
            memoryGroupAction.Save(directoryName, device.CrossPointMemories);
            memoryGroupAction.Save(directoryName, device.PresetMemories);
            memoryGroupAction.Save(directoryName, device.PatternMemories);
        }

        private DirectoryInfo CreateDeviceDirectory(string directory, Device device) {
            var outPutDirectory = Path.Combine(directory, device.ID);
            // Directory.CreateDirectory returns the folder if it already exists, so saving the
            // same device ID again writes into the same folder.
            return Directory.CreateDirectory(outPutDirectory);
        }

        private string GetDefaultFileName(Device device) {
            var now = DateTime.Now.ToString();
            return string.Join("_", device.ProductModel.ToString(), device.Version, now.Replace("/", "").Replace(" ", "").Replace(":", ""));
        }

    }
}
