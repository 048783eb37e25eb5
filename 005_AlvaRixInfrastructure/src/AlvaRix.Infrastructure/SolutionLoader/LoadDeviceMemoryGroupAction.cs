/*
 * Restores a loaded device's three memory groups in turn: crosspoint, preset, then pattern. Each
 * group lives in a subfolder named after its Type, with one numbered subfolder per memory starting
 * at 1. Each numbered folder holds saveMemoryInfo.txt and settings files, which are applied to a
 * fresh ProductModelUnit of the device's model and version. That unit is then stored into the
 * memory with its saved name and tag.
 */
using System;
using System.Xml;
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.IO;
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Infrastructure
{
    class LoadDeviceMemoryGroupAction
    {
        private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
        private Dispatcher Dispatcher { get; set; }

        private IDKJSONConverterGroupFactory Factory { get; set; }

        public LoadDeviceMemoryGroupAction(IProductModelUnitCreatable productModelUnitCreatable, Dispatcher dispatcher, IDKJSONConverterGroupFactory factory)
        {
            this.ProductModelUnitCreatable = productModelUnitCreatable;
            this.Dispatcher = dispatcher;
            this.Factory = factory;
        }

        public void Load(string path, Device device)
        {
            // This is built from the device to supply the product model and version for every
            // memory's unit.
            var deviceInformation = new DeviceInformation(device);

            LoadDeviceMemoryGroup(path,deviceInformation,device.CrossPointMemories);
            LoadDeviceMemoryGroup(path, deviceInformation, device.PresetMemories);
            LoadDeviceMemoryGroup(path, deviceInformation, device.PatternMemories);
        }

        private void LoadDeviceMemoryGroup(string path,DeviceInformation deviceInformation, DeviceMemoryGroup deviceMemories)
        {
            var pathToTemporaryFileGroup = Path.Combine(path, deviceMemories.Type.ToString());

            // Folders are matched to memories by position: the first memory reads folder 1, the
            // second reads folder 2, and so on. For the second memory the path is
            // <path>\<Type>\2\saveMemoryInfo.txt.
            var fileIndex = 1;
            foreach (var memory in deviceMemories)
            {
                var pathToTemporaryFile = Path.Combine(pathToTemporaryFileGroup, fileIndex.ToString());
                var memoryInformation = LoadDeviceInformation(pathToTemporaryFile);
                // The first missing numbered folder ends this group only. That memory and every
                // later one in the group are left unchanged, while the next group called from Load
                // is still read.
                if (memoryInformation == (DeviceMemoryInformation)null) return;//メモリーの群にcountermemoryのファイルがあっても、Converterで読むことは出来ず、エラーになる
                // Each memory gets its own newly created unit, so settings read for one memory are
                // not carried into the next.
                var productModelUnit = this.ProductModelUnitCreatable.Create(deviceInformation.ProductModel, deviceInformation.Version, null);

                var converterGroup = Factory.Create(productModelUnit);

                var propertyUpdaters = PropertyUpdaterGroupFactory.Create(productModelUnit.ProductID, Dispatcher, converterGroup);

                LoadDeviceSettings(pathToTemporaryFile, productModelUnit, propertyUpdaters);
                memory.Save(productModelUnit, memoryInformation.Name, memoryInformation.Tag);

                fileIndex++;
            }
        }


        /**
         * デバイスの設定を読み込む
         */
        private void LoadDeviceSettings(string path, ProductModelUnit productModelUnit, PropertyUpdaterGroup propertyUpdaters)
        {
            var temporaryFileLoader = new TemporaryFileLoader(path, productModelUnit, Dispatcher);
            temporaryFileLoader.ApplyFetchSettings();
        }

        private DeviceMemoryInformation LoadDeviceInformation(string path)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(DeviceMemoryInformation));

            var txtPath = Path.Combine(path, "saveMemoryInfo.txt");

            // Returns null instead of throwing when the info file is absent, and the caller treats
            // that as the end of the group.
            if (!File.Exists(txtPath)) return null;

            object deviceInformation = null;
            using (XmlReader reader = XmlReader.Create(txtPath))
            {
                deviceInformation = dataContractSerializer.ReadObject(reader);
            }

            return (DeviceMemoryInformation)deviceInformation;
        }
    }
}
