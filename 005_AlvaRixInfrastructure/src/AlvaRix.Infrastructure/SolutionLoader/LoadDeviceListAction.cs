/*
 * Rebuilds the solution's device list from saved files, reading every folder that holds device.txt
 * as one device. Its DeviceInformation gives the product model and version used to create a fresh
 * ProductModelUnit. Saved settings files and an encrypted property_product.json are applied
 * through the Dispatcher, and then LoadDeviceMemoryGroupAction restores the device's crosspoint,
 * preset and pattern memories. Call RegisterDeviceMemoryInitializer before LoadDeviceList so that
 * loaded devices receive the initializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Xml;
using System.IO;
using AlvaRix.Domain;
using BRIVIRIO.Product;

using System.Runtime.Serialization;
using BRIVIRIOFlux;

namespace AlvaRix.Infrastructure
{
    public class LoadDeviceListAction
    {
        private IDefaultDeviceSettingsCreatable DefaultDeviceSettingsCreatable { get; set; }
        private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
        private Dispatcher Dispatcher { get; set; }
        private IDKJSONConverterGroupFactory Factory { get; set; }

        /// <summary>
        /// This stays null until RegisterDeviceMemoryInitializer runs. Each device gets whatever
        /// value is held at the moment it is built.
        /// </summary>
        private DeviceMemoryInitializer DeviceMemoryInitializer { get; set; }


        /// <param name="productModelUnitCreatable">
        /// 　ファイル読み込み時に引数のプロダクトモデルを生成できるか
        /// </param>
        /// <param name="factory">
        /// 　読み込んだ json をproperty に、property を json に変換する為のオブジェクトを生成するファクトリー
        /// </param>
        public LoadDeviceListAction(IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable, IProductModelUnitCreatable productModelUnitCreatable,Dispatcher dispatcher, IDKJSONConverterGroupFactory factory)
        {
            this.DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
            this.ProductModelUnitCreatable = productModelUnitCreatable;
            this.Dispatcher = dispatcher;
            this.Factory = factory;
        }

        public DeviceList LoadDeviceList(string[] files)
        {
            // Devices come out in the order of the matching paths in files. An array with no
            // device.txt entries gives an empty list.
            return new DeviceList(GetDevices(files), new EntityID(4), DefaultDeviceSettingsCreatable);
        }
        /**
         * デバイスにメモリ読み込みメソッドを渡しておく
         * 　メモリーはデバイスの要素であり、ソリューションディレクトリに保存する。
         * 　デバイスの変更も、メモリーの保存も同じデータから派生し、処理は同時に起こる。
         * 　このようなメソッドが完成するのはメーカー機器立ち上げの少し後からになるので、
         * 　コンストラクタ－で渡すことは出来ない。
         */
        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer)
        {
            this.DeviceMemoryInitializer = deviceMemoryInitializer;
        }

        private List<Device> GetDevices(string[] files)
        {
            var dirPathes = GetDeviceDirectoryPathes(files);
            var list = new List<Device>();
            foreach (var path in dirPathes)
            {
                var device = LoadDevice(path);
                list.Add(device);
            }
            return list;
        }

        private List<string> GetDeviceDirectoryPathes(string[] files)
        {
            // This is a substring match on the whole path, like the other solution loaders. Each
            // match becomes one device folder, and duplicates become duplicate devices.
            return files.Where(s => s.Contains("device.txt")).Select(s => Path.GetDirectoryName(s)).ToList();
        }

        /// <summary>
        /// Settings are applied to productModelUnit before the Device is built from it. The
        /// initializer is registered on the device before its memories are loaded.
        /// </summary>
        private Device LoadDevice(string path)
        {
            var deviceInformation = LoadDeviceInformation(path);
            var productModelUnit = this.ProductModelUnitCreatable.Create(deviceInformation.ProductModel,deviceInformation.Version, null);

            var converterGroup = Factory.Create(productModelUnit);

            var propertyUpdaters = PropertyUpdaterGroupFactory.Create(productModelUnit.ProductID, Dispatcher, converterGroup);
            LoadDeviceSettings(path, productModelUnit, propertyUpdaters);
            var device = new Device(deviceInformation, productModelUnit);
            device.RegisterDeviceMemoryInitializer(DeviceMemoryInitializer);
            LoadDeviceMemories(path, device);
            return device;
        }

        private DeviceInformation LoadDeviceInformation(string path)
        {
            // device.txt holds DataContract XML despite its .txt name. A missing or malformed file
            // throws, which ends the whole device list load.
            var dataContractSerializer = new DataContractSerializer(typeof(DeviceInformation));

            var txtPath = Path.Combine(path, "device.txt");

            object deviceInformation = null;
            using (XmlReader reader = XmlReader.Create(txtPath))
            {
                deviceInformation = dataContractSerializer.ReadObject(reader);
            }

            return (DeviceInformation)deviceInformation;
        }

        /**
         * デバイスの設定を読み込む
         */
        private void LoadDeviceSettings(string path, ProductModelUnit productModelUnit, PropertyUpdaterGroup propertyUpdaters)
        {
            var temporaryFileLoader = new TemporaryFileLoader(path, productModelUnit,Dispatcher);
            temporaryFileLoader.ApplyFetchSettings();
            // The saved settings files are applied first, then the product-level property file on
            // top.
            LoadPropertyProduct(path, productModelUnit);/**< デバイス設定に属するプロダクトプロパティを読込 */
        }

        private void LoadPropertyProduct(string temporaryFileDirectory, ProductModelUnit productModelUnit)
        {
            var propertyFileName = "property_product.json";

            var fullPath = Path.Combine(temporaryFileDirectory, propertyFileName);

            dynamic jsonData = JsonReader.GetEncyptJsonData(fullPath);

            // A missing property_product.json is not an error: GetEncyptJsonData returns null and
            // nothing is dispatched.
            if (jsonData == null) return;

            var propertyPath = PropertyID.ConvertIDFromPropertyFilePath(temporaryFileDirectory, fullPath);

            // The dispatch key is the product ID and the property ID joined by a comma. For
            // example, ProductID P1 and property ID abc give "P1,abc".
            var fullPropertyPath = string.Join(",", new string[] { productModelUnit.ProductID, propertyPath });

            Dispatcher.Dispatch("PropertyItem", fullPropertyPath, jsonData);
        }

        private void LoadDeviceMemories(string temporaryFileDirectory, Device device)
        {
            // A new memory loader is created for each device, sharing the same creatable,
            // dispatcher and factory.
            var action = new LoadDeviceMemoryGroupAction(this.ProductModelUnitCreatable,Dispatcher,Factory);
            action.Load(temporaryFileDirectory, device);
        }
    }
}
