/*
 * Saves a device memory group into a folder named by the group's type, with one numbered subfolder
 * per memory. Each subfolder holds an XML saveMemoryInfo.txt with the memory's name and tag, plus
 * a property file of the values it covers. Which values get written is decided by matching each
 * setting path against the memory's property names.
 */
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{
    internal class SaveDeviceMemoryGroupAction
    {
        public void Save(string directoryName, DeviceMemoryGroup deviceMemories) {
            // The folder name is the ToString of the group's Type value, so each of the three
            // groups a device saves lands in its own folder.
            var directoryPath = Path.Combine(directoryName, deviceMemories.Type.ToString());
            if (Directory.Exists(directoryPath) == false) {
                Directory.CreateDirectory(directoryPath);
            }
            foreach (var deviceMemory in deviceMemories) {
                WriteDeviceMemory(directoryPath, deviceMemory);

            }

        }
        private void WriteDeviceMemory(string directoryName, DeviceMemory deviceMemory) {

            // A memory whose Memory is null gets no numbered folder and no files.
            if (deviceMemory.Memory == null) {
                return;
            }

            var directoryPath = Path.Combine(directoryName, deviceMemory.Number.ToString());
            if (Directory.Exists(directoryPath) == false) {
                Directory.CreateDirectory(directoryPath);
            }
            WriteDeviceMemoryInformation(directoryPath, deviceMemory);
            WritePropertyFile(directoryPath, deviceMemory);
        }

        private void WriteDeviceMemoryInformation(string directoryName, DeviceMemory deviceMemory) {
            var information = new DeviceMemoryInformation(deviceMemory.Name, deviceMemory.Tag);
            var serializer = new DataContractSerializer(typeof(DeviceMemoryInformation));
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(directoryName, "saveMemoryInfo.txt"))) {
                serializer.WriteObject(writer, information);
            }
        }
        private void WritePropertyFile(string directoryName, DeviceMemory deviceMemory) {
            var memory = deviceMemory.Memory;
            if (memory == null) {
                return;
            }
            var pathes = memory.GetPathes();

            TemporaryFileWriter writer = new TemporaryFileWriter(directoryName);
            // Unlike the device settings, there is no default comparison here: every matching
            // value is written, keyed by the second comma-separated segment of its path.
            foreach (var path in GetPathes(pathes, deviceMemory.PropertyNames)) {
                var value = memory.GetValue(path);
                var key = path.Split(',')[1];
                writer.Write(key, value);
            }

        }


        private string[] GetPathes(List<string> pathes, string[] targetPropetyNames) {

            var savePathes = new List<string>();

            foreach (var path in pathes) {
                if (VallidatePath(path, targetPropetyNames) == false) {
                    continue;
                }

                savePathes.Add(path);
            }
            return savePathes.ToArray();
        }

        private bool VallidatePath(string path, string[] targetPropertyNames) {

            foreach (var name in targetPropertyNames) {
                // Names match as substrings, so "Gain" selects both "ch1,Gain" and "ch1,GainMode".
                // An empty name list selects nothing, and an empty name matches every path.
                if (path.Contains(name)) {
                    return true;
                }
            }
            return false;
        }

    }
}
