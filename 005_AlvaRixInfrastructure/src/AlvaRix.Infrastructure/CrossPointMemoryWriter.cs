/*
 * Writes each cross-point memory held by a device. For every memory that has settings, a
 * DeviceWriter is built from those settings and the device's cached HTTP client, and it writes the
 * listed properties. A command over a LAN connection then saves the memory slot under its number
 * and name. Memories without settings are skipped.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System;
using System.Net.Http;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// クロスポイントメモリーを管理するクラスです。
    /// </summary>
    public class CrossPointMemoryWriter
    {
        private SendingDeviceDataCreatorFactory SendingDeviceDataCreatorFactory { get; set; }
        private int TimeoutSecound { get; }= 3;

        public CrossPointMemoryWriter(SendingDeviceDataCreatorFactory sendingDeviceDataCreatorFactory)
        {
            SendingDeviceDataCreatorFactory = sendingDeviceDataCreatorFactory;
        }
        /// <summary>
        /// クロスポイントメモリーをデバイスに書き込みます。
        /// </summary>
        /// <param name="device">書き込み先のデバイスです。</param>
        /// <param name="progressBarFormProcessClient">プログレスバーのフォームを要求します。</param>
        public void Write(Device device, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            foreach (DeviceMemory patternMemory in device.CrossPointMemories)
            {
                if (patternMemory.Memory== null)
                {
                    continue;
                }
                // A new writer is built for each memory, because its data creators are made from
                // that memory's settings.
                DeviceWriter writer = GetDeviceWriter(device, patternMemory);
                WritePatternMemory(writer, device, patternMemory, progressBarFormProcessClient);

            }
        }
        private void WritePatternMemory(DeviceWriter deviceWriter,Device device,DeviceMemory patternMemory, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            foreach(string propertyName in patternMemory.PropertyNames)
            {
                deviceWriter.WriteProperty(patternMemory.Memory, propertyName);
            }
            // Saving runs only after every property of the memory has been written.
            SaveMemory(device,patternMemory.Number,patternMemory.Name);
        }
        private bool SaveMemory(Device device, int number, string name)
        {
            var connection = new BRIVIRIO.IO.LANConnection(device.IPAddress, 1100);
            // Number 5 with name "A" gives "@SCM,5,A"; a null or empty name drops the second part,
            // giving "@SCM,5".
            string memoryCommandText = "@SCM," + number.ToString() + (string.IsNullOrEmpty(name) ? "" : "," + name);
            // Sent to port 1100 of the device with a 3 second timeout; the command's success
            // becomes the return value.
            var commandSendResult = connection.SendMessage(memoryCommandText, true, timeoutSecound: TimeoutSecound, pChkFlag: true);
            if (commandSendResult.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private DeviceWriter GetDeviceWriter(Device device, DeviceMemory deviceMemory)
        {
            ProductModelUnit responseDeviceSettings = deviceMemory.Memory;
            SendingDeviceDataCreatorGroup sendingDeviceDataCreatorGroup = SendingDeviceDataCreatorFactory.Create(responseDeviceSettings);
            // One client is shared per device ID, so it carries that device's session and the host
            // that GetClient last set.
            DeviceHttpClient deviceHttpClient = DeviceHttpClient.GetClient(device);
            return new DeviceWriter(sendingDeviceDataCreatorGroup, deviceHttpClient);
        }


    }
}
