/*
 * Applies a property value written through the web API to the server's state and, in online mode,
 * to the device itself. Handle reduces the request path to a property name, parses the payload and
 * routes it: web app settings go to the device list, the application mode to
 * ConnectionModeUpdater, about data to the device's address and port, designer settings to their
 * repository, and divide memory through a validator. Everything else goes through
 * DeviceSettingsAction, which updates the product model, triggers a memory recall or store, and
 * posts to the device when online. The helpers share one repository and one WebAppSettingList, so
 * a mode change made by ConnectionModeUpdater decides whether later writes reach the device.
 */
using BRIVIRIO.Product;
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Newtonsoft.Json;
using System.Drawing;
using System.Linq;

namespace AlvaRix.Server
{
    public class SetValueWebApiAction
    {
        private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; set; }
        private DeviceListService DeviceListService { get; set; }
        private ProductModelUnitGroupService ProductModelUnitGroupService { get; set; }
        private WebAppSettingList WebAppSettings { get; set; }
        private IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; set; }
        private ConnectionModeUpdater ConnectionModeUpdater { get; set; }
        private DeviceMemoriesRecaller DeviceMemoriesRecaller {  get; set; }
        private DeviceMemoriesStoreler DeviceMemoriesStoreler { get; set; }
        /// <summary>
        /// One client serves every post from this action; its target host is reassigned before each
        /// post.
        /// </summary>
        private DeviceHttpClient DeviceHttpClient { get; set; } = new DeviceHttpClient();

        /// <summary>
        /// The repository, designer settings repository and web app settings come from the
        /// entities. The device list service, connectable-device validator, mode updater, recaller
        /// and storer are built here, and the two appliers are handed only to the storer.
        /// </summary>
        internal SetValueWebApiAction(SetValueWebApiEntityGroup entities, SetValueWebApiProductAndKeyPairsDependencyGroup dependencies,
            ISolutionDevicesSettingsEventRegister eventRegister, ProductModelUnitGroupService productModelUnitGroupService, EditCrossPointAppler editCrossPointAppler,
            RecallPresetMemoryAppler recallPresetMemoryAppler)
        {
            this.SolutionDevicesSettingsRepository = entities.SolutionDevicesSettingsRepository;
            this.DeviceListService = new DeviceListService(SolutionDevicesSettingsRepository, eventRegister);
            this.ProductModelUnitGroupService = productModelUnitGroupService;
            this.VideoAreaDesignerSettingsRepository = entities.VideoAreaDesignerSettingsRepository;
            this.WebAppSettings = entities.WebAppSettings;

            ConnectableDeviceValidater connectableDeviceValidater = new ConnectableDeviceValidater(dependencies.OptionServiceFactory);
            this.ConnectionModeUpdater = new ConnectionModeUpdater(this.SolutionDevicesSettingsRepository, this.WebAppSettings, connectableDeviceValidater);
            this.DeviceMemoriesRecaller = new DeviceMemoriesRecaller(this.SolutionDevicesSettingsRepository);
            this.DeviceMemoriesStoreler = new DeviceMemoriesStoreler(this.SolutionDevicesSettingsRepository, editCrossPointAppler, recallPresetMemoryAppler);
        }

        public void Handle(string path, string id, string dataString)
        {
            // Empty segments are dropped and the first remaining one is skipped:
            // "/api/property/bitmap/divide_memory.json" splits into "", "api", "property",
            // "bitmap", "divide_memory.json", and the join gives
            // "property/bitmap/divide_memory.json".
            string[] pathNodeList = path.Split('/');
            string propertyName = string.Join("/", pathNodeList.Where(s => !string.IsNullOrEmpty(s)).Skip(1));
            BRIVIRIOPropertyAPIData propertyData = BRIVIRIOPropertyAPIData.Create(dataString);

            // Branches are tried in order and each returns. The about and designer checks use
            // Contains, so they match that text anywhere in the name, while the others need an
            // exact match.
            if (propertyName == "property/webappsettings")
            {
                // Only the first current value is read, as JSON for a DeviceInformation.
                DeviceInformation deviceInformation = JsonConvert.DeserializeObject<DeviceInformation>(propertyData.CurrentValue[0]);
                DeviceListService.Update(id, deviceInformation);
                return;
            }
            else if (propertyName == "property/webappsettings/application_mode.json")
            {
                this.ConnectionModeUpdater.TrySet(id, propertyData);
                return;
            }
            else if (propertyName.Contains("property/about"))
            {
                HandleAboutProperty(id, propertyData);
                return;
            }
            else if (propertyName.Contains("property/videoareadesignersettings"))
            {
                HandleVideoAreaDesignerSettingsProperty(id, propertyData);
                return;
            }
            else if (propertyName == "property/bitmap/divide_memory.json")
            {
                HandleDivideMemoryProperty(id, propertyName, propertyData);
                return;
            }
            else if (propertyName == "property/crosspoint/name_edit.json") 
            {
                // The name edit differs from the default path only by setting IsSendingemptyPort
                // first.
                propertyData.IsSendingemptyPort = true;
                DeviceSettingsAction(id, propertyName, propertyData);
                return;
            }
    
            DeviceSettingsAction(id, propertyName, propertyData);
        }

        /// <summary>
        /// Command_id and CurrentValue are read as parallel arrays. WEB_APP_IPADDRESS_1 takes the
        /// value at its index and the next three as the four dotted parts, so values a, b, c, d
        /// give "a.b.c.d"; fewer than three values after it raise IndexOutOfRangeException. The
        /// port stays 80 unless WEB_APP_PORT_NUMBER is present.
        /// </summary>
        private void HandleAboutProperty(string id, BRIVIRIOPropertyAPIData propertyData)
        {
            SolutionDevicesSettings solutionDevicesSettings = this.SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            Device device = solutionDevicesSettings.Devices.Search(id);
            string ipAddress = string.Empty;
            int port = 80;

            for (int i = 0; i <= propertyData.Command_id.Length - 1; i++)
            {
                if (propertyData.Command_id[i] == "WEB_APP_IPADDRESS_1")
                {
                    string[] array = propertyData.CurrentValue.Skip(i).Take(4).ToArray();
                    ipAddress = string.Join(".", propertyData.CurrentValue[i], propertyData.CurrentValue[i + 1], propertyData.CurrentValue[i + 2], propertyData.CurrentValue[i + 3]);
                }
                else if (propertyData.Command_id[i] == "WEB_APP_PORT_NUMBER")
                {
                    // int.Parse throws FormatException for a non-numeric value, before the device
                    // is updated.
                    port = int.Parse(propertyData.CurrentValue[i]);
                }
            }

            // Both are written even when their command ids were absent, so a payload without a
            // port resets the port to 80.
            device.UpdatePort(port);
            device.UpdateIPAddress(ipAddress);
        }

        /// <summary>
        /// Payloads with other than four command ids are ignored. Settings not named in the payload
        /// keep the defaults (red border, width 1, two divisions each way); with exactly four ids,
        /// a repeated id means another setting stays at its default.
        /// </summary>
        private void HandleVideoAreaDesignerSettingsProperty(string id, BRIVIRIOPropertyAPIData propertyData)
        {
            if (propertyData.Command_id.Length != 4) { return; }

            Color videoAreaBorderColor = Color.FromArgb((int)255, (int)0, (int)0);
            int videoAreaAttachWidth = 1;
            int equallyDividedByHorizontal = 2;
            int equallyDividedByVertical = 2;

            for (int i = 0; i <= propertyData.Command_id.Length - 1; i++)
            {
                if (propertyData.Command_id[i] == "DESIGNER_SETTINGS_BORDER_COLOR")
                {
                    // ColorTranslator.FromHtml accepts HTML color text such as "#RRGGBB" or a
                    // known color name.
                    videoAreaBorderColor = ColorTranslator.FromHtml(propertyData.CurrentValue[i]);
                }
                else if (propertyData.Command_id[i] == "DESIGNER_SETTINGS_ATATTCH_WIDTH")
                {
                    videoAreaAttachWidth = int.Parse(propertyData.CurrentValue[i]);
                }
                else if (propertyData.Command_id[i] == "DESIGNER_SETTINGS_DIVISION_NUMBER_H")
                {
                    equallyDividedByHorizontal = int.Parse(propertyData.CurrentValue[i]);
                }
                else if (propertyData.Command_id[i] == "DESIGNER_SETTINGS_DIVISION_NUMBER_V")
                {
                    equallyDividedByVertical = int.Parse(propertyData.CurrentValue[i]);
                }
            }

            VideoAreaDesignerSettings settings = new VideoAreaDesignerSettings(videoAreaBorderColor, videoAreaAttachWidth, equallyDividedByHorizontal, equallyDividedByVertical);
            VideoAreaDesignerSettingsRepository.Update(settings);
        }

        private void HandleDivideMemoryProperty(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
        {
            SolutionDevicesSettings solutionDevicesSettings = this.SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            Device device = solutionDevicesSettings.Devices.Search(id);
            // An invalid request changes nothing: there is no settings update, no post and no
            // bitmap clear.
            if (!DivideMemoryUpdateValidater.Validate(device.DeviceSettings, propertyData)) { return; }

            DeviceSettingsAction(id, propertyName, propertyData);

            // Runs only after DeviceSettingsAction returns, so an exception there leaves the
            // bitmap in place.
            device.CrearBitmap();
        }

        /// <summary>
        /// The local product model is always updated first, whatever the mode. Recall takes
        /// precedence over store: when both validators accept the name, only Recall runs.
        /// </summary>
        private void DeviceSettingsAction(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
        {
            string productId = DeviceListService.GetProductID(id);
            ProductModelUnitGroupService.Update(productId, propertyName, propertyData);

            if(DeviceMemoriesRecaller.Validate(propertyName))
            {
                this.DeviceMemoriesRecaller.Recall(propertyName, id, propertyData);
            }
            else if (DeviceMemoriesStoreler.Validate(propertyName)) 
            {
                this.DeviceMemoriesStoreler.Store(propertyName, id, propertyData);
            }

            // In offline mode the change stays local and nothing is sent to the device.
            if (WebAppSettings.OnlineMode)
            {
                SolutionDevicesSettings solutionDevicesSettings = this.SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
                Device device = solutionDevicesSettings.Devices.Search(id);

                DeviceHttpClient.TargetHostName = device.IPAddress;
                DeviceHttpClient.Post(propertyName, propertyData.ToString(), null);
            }
        }
    }
}
