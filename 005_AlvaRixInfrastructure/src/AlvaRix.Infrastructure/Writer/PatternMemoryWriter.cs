/*
 * Writes each stored pattern or preset memory of a device and then tells the device to save it.
 * For every memory that has a model, a DeviceWriter is built from that model through the factory,
 * with the device's HTTP client. Each property named by the memory is posted in turn, and only
 * after that loop is a text save command sent over a LAN connection to port 1100. Memories whose
 * Memory is null are skipped with no post or save.
 */
using BRIVIRIO.IO;
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// パターンメモリーに対する書きこみクラス
    /// </summary>
    public class PatternMemoryWriter
    {
        private SendingDeviceDataCreatorFactory SendingDeviceDataCreatorFactory { get; set; }
        /// <summary>
        /// Passed as the third argument of SendMessage on every save.
        /// </summary>
        private int TimeoutSecound { get; } = 3;

        public PatternMemoryWriter(SendingDeviceDataCreatorFactory sendingDeviceDataCreatorFactory)
        {
            SendingDeviceDataCreatorFactory = sendingDeviceDataCreatorFactory;
        }

        public void Write(Domain.Device device, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            var patternMemoryList = device.PatternMemories;

            foreach (var patternMemory in patternMemoryList)
            {
                if (patternMemory.Memory == null)
                {
                    continue;
                }
                // A fresh writer, and with it a fresh creator group, is built per memory, because
                // each memory carries its own model.
                var deviceWriter = GetDeviceWriter(device, patternMemory);
                WritePatternMemory(deviceWriter, device, patternMemory, progressBarFormProcessClient);
            }
        }

        private void WritePatternMemory(DeviceWriter deviceWriter, Domain.Device device, Domain.DeviceMemory patternMemory, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            foreach (var propertyName in patternMemory.PropertyNames)
            {
                deviceWriter.WriteProperty(patternMemory.Memory, propertyName);
            }
            // The save is sent only after every listed property of this memory has been posted.
            SaveMemory(device, patternMemory.Number, patternMemory.Tag.ToString(), patternMemory.Name);
        }


        private bool SaveMemory(Domain.Device device, int number, string output, string name)
        {
            var lanModule = new LANConnection(device.IPAddress, 1100);

            // For example, number 2, output X and name Main give @SWM,2,X,Main. An empty or null
            // name drops the last comma, giving @SWM,2,X.
            var sendingMessage = $"@SWM,{number}," + output + $"{ (string.IsNullOrEmpty(name) ? "" : "," + name)}";

            var result = lanModule.SendMessage(sendingMessage, true, TimeoutSecound, true);

            // The result reports only whether the LAN send succeeded.
            return result.IsSuccess;
        }

        private DeviceWriter GetDeviceWriter(Domain.Device device, Domain.DeviceMemory deviceMemory)
        {
            var model = deviceMemory.Memory;
            var sendingDeviceDataCreators = SendingDeviceDataCreatorFactory.Create(model);
            var client = DeviceHttpClient.GetClient(device);

            // Built with the two-argument constructor, so no filtering post action is used and
            // posts go directly to the client.
            return new DeviceWriter(sendingDeviceDataCreators, client);
        }
    }

    /// <summary>
    /// プリセットメモリーに対する書きこみクラス
    /// </summary>
    public class PresetMemoryWriter
    {
        private SendingDeviceDataCreatorFactory SendingDeviceDataCreatorFactory { get; set; }
        private int TimeoutSecound { get; } = 3;

        public PresetMemoryWriter(SendingDeviceDataCreatorFactory sendingDeviceDataCreatorFactory)
        {
            SendingDeviceDataCreatorFactory = sendingDeviceDataCreatorFactory;
        }

        public void Write(Domain.Device device, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            var presetMemoryList = device.PresetMemories;

            foreach (var patternMemory in presetMemoryList)
            {
                if (patternMemory.Memory == null)
                {
                    continue;
                }

                var deviceWriter = GetDeviceWriter(device, patternMemory);

                WritePatternMemory(deviceWriter, device, patternMemory, progressBarFormProcessClient);
            }
        }

        private void WritePatternMemory(DeviceWriter deviceWriter, Domain.Device device, Domain.DeviceMemory patternMemory, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            foreach (var propertyName in patternMemory.PropertyNames)
            {
                deviceWriter.WriteProperty(patternMemory.Memory, propertyName);
            }
            SaveMemory(device, patternMemory.Number, patternMemory.Name);
        }

        private bool SaveMemory(Domain.Device device, int number, string name)
        {
            var lanModule = new LANConnection(device.IPAddress, 1100);

            // For example, number 4 with name Main gives @SPM,4,Main, and with an empty name gives
            // @SPM,4.
            var sendingMessage = $"@SPM,{number}"+ $"{ (string.IsNullOrEmpty(name) ? "" : "," + name)}";

            var result = lanModule.SendMessage(sendingMessage, true, TimeoutSecound, true);
            return result.IsSuccess;
        }

        private DeviceWriter GetDeviceWriter(Domain.Device device, Domain.DeviceMemory deviceMemory)
        {
            var model = deviceMemory.Memory;
            var sendingDeviceDataCreators = SendingDeviceDataCreatorFactory.Create(model);
            var client = DeviceHttpClient.GetClient(device);

            return new DeviceWriter(sendingDeviceDataCreators, client);
        }
    }
}
