/*
 * Writes a device's stored settings to the physical device. Handle first validates the product,
 * which also gives the target's version information, and the option connectors, and throws
 * FailedDeviceCommunicationException if either fails. It then stores that version for the id, logs
 * in when the status check returns true, and migrates the settings to the target version. Writes
 * run in a fixed order: preset properties, bitmaps, the bulk settings minus excluded paths,
 * switching and LAN properties, then restoration pairs. The write time is recorded last.
 */
using AlvaRix.Infrastructure;
using AlvaRix.Domain;
using BRIVIRIO.Product;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Server
{
    public class WriteToDeviceAction : IWriteToDeviceAction
    {
        ISolutionDevicesSettingsRepository Repository { get; set; }
        OptionServiceFactory OptionServiceFactory { get; set; }
        IDKJSONRestorationGroupFactory RestorationGroupFactory { get; set; }
        SendingDeviceDataCreatorFactory SendingDeviceDataCreatorFactory { get; set; }
        DeviceSettingTargetMigrator DeviceSettingTargetMigrator { get; set; }
        ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; set; }
        BRIVIRIOPropertyAPIFiltersFactory BRIVIRIOPropertyAPIFiltersFactory { get; set; }
        LoginAction LoginAction { get; set; }

        public WriteToDeviceAction(ISolutionDevicesSettingsRepository repository, IDKJSONConverterGroupFactory converterGroupFactory, OptionServiceFactory optionServiceFactory, IDKJSONRestorationGroupFactory restorationGroupFactory, ProductModelUnitCreatable productModelUnitFactory, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores, BRIVIRIOPropertyAPIFiltersFactory briviRioPropertyAPIFiltersFactory)
        {
            Repository = repository;
            OptionServiceFactory = optionServiceFactory;
            RestorationGroupFactory = restorationGroupFactory;
            SendingDeviceDataCreatorFactory = new SendingDeviceDataCreatorFactory(converterGroupFactory);
            DeviceSettingTargetMigrator = new DeviceSettingTargetMigrator(OptionServiceFactory, productModelUnitFactory);
            ConnectionDestinationInfoStores = connectionDestinationInfoStores;
            BRIVIRIOPropertyAPIFiltersFactory = briviRioPropertyAPIFiltersFactory;
            // The login action shares the same connection store group that GetDeviceWriter later
            // passes to the post action.
            LoginAction = new LoginAction(ConnectionDestinationInfoStores);
        }

        public void Handle(string id, IProgressBarFormProcessClient progressBarClient)
        {
            var device = Repository.GetSolutionDevicesSettings().Devices.Search(id);
            VersionInformation targetVersionInfo;
            if(!ValidateProduct(device, out targetVersionInfo))
            {
                throw new FailedDeviceCommunicationException();
            }
            if(!ValidateOptionConnectors(device, targetVersionInfo))
            {
                throw new FailedDeviceCommunicationException();
            }

            // Stored before login and before the writer is built, both of which are given this
            // store group.
            ConnectionDestinationInfoStores[id].UpdateVersionInformation(targetVersionInfo);

            // Login runs only when the validator returns true.
            if (ValidateLoginStatus(device))
            {
                LoginAction.Login(device);
            }

            var writeToDeviceDto = GetWriteToDeviceDto(targetVersionInfo, device);
            var deviceWriter = GetDeviceWriter(device, writeToDeviceDto.DeviceSettings);

            // The bulk Write skips divide_memory and function_assign, so they are sent on their
            // own here, before the bitmaps and the main settings.
            WriteNeedPresetSettings(writeToDeviceDto.DeviceSettings, deviceWriter);
            WriteBitmap(writeToDeviceDto);
            WriteDeviceSettings(writeToDeviceDto, deviceWriter, progressBarClient);
            WriteNeedAfterSetSettings(writeToDeviceDto.DeviceSettings, deviceWriter);
            WriteRestorationSettings(writeToDeviceDto.DeviceSettings, deviceWriter);

            // Reached only if no earlier step threw, so a failed write leaves the previous
            // execution time unchanged.
            device.UpdateWriteExecutionTime(System.DateTime.Now);
        }

        void WriteNeedPresetSettings(ProductModelUnit deviceSettings, DeviceWriter deviceWriter)
        {
            // Deliberately left out of the bulk write by GetAvoidProperties and sent here on its
            // own.
            deviceWriter.WriteProperty(deviceSettings, "property/bitmap/divide_memory.json");
            deviceWriter.WriteProperty(deviceSettings, "property/systemsettings/function_assign.json");
        }

        void WriteNeedAfterSetSettings(ProductModelUnit deviceSettings, DeviceWriter deviceWriter)
        {
            deviceWriter.WriteProperty(deviceSettings, "property/crosspoint/switching_mode.json");
            deviceWriter.WriteProperty(deviceSettings, "property/lansettings/gateway.json");
            deviceWriter.WriteProperty(deviceSettings, "property/lansettings/ip_address.json");
            dynamic ip = deviceSettings.GetValue($"{deviceSettings.ProductID},property/lansettings/ip_address.json");
            int count = ip.Param.Current.ip.Count;
            List<string> hostName = new List<string>();
            for (int i = 0; i <= count - 1; i++)
            {
                hostName.Add(ip.Param.Current.ip[i].ToString());
            }
            var text = string.Join(".", hostName);
            deviceWriter.HostName = text;
            deviceWriter.WriteProperty(deviceSettings, "property/lansettings/subnet_mask.json");
        }

        void WriteRestorationSettings(ProductModelUnit deviceSettings, DeviceWriter deviceWriter)
        {
            var pairs = this.RestorationGroupFactory.Create(deviceSettings);
            // A null result means there is nothing to restore.
            if (pairs == null)
            {
                return;
            }
            foreach (var pair in pairs)
            {
                var path = pair.Key;
                var value = pair.Value;
                // Each pair is written on its own, with its value converted to text by ToString.
                var sendingDeviceData = new SendingDeviceData(path, value.ToString());

                deviceWriter.WriteProperty(sendingDeviceData, null, false);
            }
        }

        void WriteBitmap(WriteToDeviceDto writeToDeviceDto)
        {
            // Bitmaps use their own SendBitmapAction aimed at the DTO's stored IP address instead
            // of going through deviceWriter.
            var bitmapWriter = new BitmapWriter(new SendBitmapAction{
                TargetHostName = writeToDeviceDto.IPAddress,
            }, 7000);
            bitmapWriter.Write(writeToDeviceDto);
        }

        void WriteDeviceSettings(WriteToDeviceDto writeToDeviceDto, DeviceWriter deviceWriter, IProgressBarFormProcessClient progressBarFormProcessClient)
        {
            var avoidProperties = GetAvoidProperties(writeToDeviceDto);

            var deviceSettings = writeToDeviceDto.DeviceSettings;
            deviceWriter.Write(deviceSettings, progressBarFormProcessClient, avoidProperties.ToArray());
        }

        bool ValidateProduct(Device device, out VersionInformation versionInformation)
        {
            var validater = new DeviceProductValidater();
            return validater.Validate(device, out versionInformation);
        }

        bool ValidateOptionConnectors(Device device, VersionInformation versionInformationFromTarget)
        {
            var client = AlvaRix.Infrastructure.DeviceHttpClient.GetClient(device);
            var optionService = OptionServiceFactory.CreateService(device.ProductModel);
            // A model with no option service has no connectors to check and counts as valid.
            if(optionService == null)
            {
                return true;
            }
            var validater = optionService.CreateOptionValidater(client.Get);
            return validater.Validate(device, versionInformationFromTarget);
        }

        bool ValidateLoginStatus(Device device)
        {
            var client = AlvaRix.Infrastructure.DeviceHttpClient.GetClient(device);
            var validater = new LoginStatusValidater();
            return validater.Vaidate(client);
        }

        DeviceWriter GetDeviceWriter(Device device, ProductModelUnit productMOdelUnit)
        {
            var sendingDeviceDataCreatorGroup = SendingDeviceDataCreatorFactory.Create(productMOdelUnit);
            var client = DeviceHttpClient.GetClient(device);
            var postAction = new FilteredBRIVIRIOPropertyAPIPostAction(this.BRIVIRIOPropertyAPIFiltersFactory.Create(device.ProductModel), ConnectionDestinationInfoStores);
            // Properties are cached from the client before the writer is built around this post
            // action.
            postAction.CatcheProperties(client);
            return new DeviceWriter(sendingDeviceDataCreatorGroup, client, postAction);
        }

        List<string> GetAvoidProperties(WriteToDeviceDto writeToDeviceDto) {
            // The writer writes the first two and the LAN entries on their own. This class never
            // writes delete_memory or the two image-display properties.
            var avoidProperties = new List<string>{
                "property/bitmap/divide_memory.json",
                "property/bitmap/delete_memory.json",
                "property/systemsettings/function_assign.json",
                "property/lansettings/gateway.json",
                "property/lansettings/ip_address.json",
                "property/lansettings/subnet_mask.json",
                "property/outputimage/output_image_disp.json",
                "property/inputimage/input_image_disp.json",
            };

            // startup.json is also excluded when the preset memory store check fails for this DTO.
            if (!new PresetMemoryStoreValidater().Validate(writeToDeviceDto))
            {
                avoidProperties.Add("property/userpreset/startup.json");
            }
            return avoidProperties;
        }

        WriteToDeviceDto GetWriteToDeviceDto(VersionInformation targetVersionInfo, Device device)
        {
            // Converts the stored settings to the target's version. The DTO combines them with the
            // device's address, port and bitmap group.
            var productModelUnit = DeviceSettingTargetMigrator.Migrate(targetVersionInfo, device.DeviceSettings);
            return new WriteToDeviceDto(device.IPAddress, device.Port, productModelUnit, device.SendingBitmapBodyGroup);
        }
    }
}
