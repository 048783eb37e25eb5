/*
 * Applies set-value requests for one device id to local settings and, when the app is online, to
 * the device itself. Each handler receives the id, the matched path suffix and the parsed property
 * data, whose Command_id and CurrentValue arrays are read in step by index. The device-settings
 * handler is the shared core: it updates the product model first and then posts to the device. The
 * divide-memory handler validates a request and then reuses that core. Several handlers look
 * devices up through the extension method.
 */
using AlvaRix.Domain;
using AlvaRix.Application;
using System.Web;
using AlvaRix.Infrastructure;
using System.Linq;
using Newtonsoft;
using Newtonsoft.Json;
using System.Net.Http;
using BRIVIRIO.Product;

namespace AlvaRix.Server;

/// <summary>
/// Writes the address and port from an about-property update onto the stored device, overwriting
/// both on every call.
/// </summary>
internal class AboutPropertyWebApiActionHandler : ISetValueWebApiActionHandler
{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository{ get;set;}
    public AboutPropertyWebApiActionHandler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository)
    {
        this.SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
    }

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        Device device = SolutionDevicesSettingsRepository.GetSolutionDevicesSettings().Devices.Search(id);

        string ipAddressString = string.Empty;
        int port = 80; 

        // Command_id and CurrentValue are walked in step. The address id marks the first of four
        // consecutive values, so values a, b, c, d at indices i..i+3 join to "a.b.c.d". With no
        // address id the device gets an empty address, and with no port id it gets port 80.
        for(int i=0;i<=propertyData.Command_id.Length-1;i++)
        {
            if(propertyData.Command_id[i] == "WEB_APP_IPADDRESS_1")
            {
                string[] values = propertyData.CurrentValue.Skip(i).Take(4).ToArray();
                ipAddressString = string.Join(".",values);
            }
            else if(propertyData.Command_id[i] == "WEB_APP_PORT_NUMBER")
            {
                // int.Parse throws FormatException on a non-numeric port, and it does so before
                // either device field has changed.
                port = int.Parse(propertyData.CurrentValue[i]);
            }
        }

        device.UpdatePort(port);
        device.UpdateIPAddress(ipAddressString);
    }
}

/// <summary>
/// Switches between online and offline mode. After a successful switch to online, it records the
/// device's version, logs in when needed and caches the device's properties.
/// </summary>
internal class ApplicationModePropertyWebApiActionHandler : ISetValueWebApiActionHandler
{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository{ get;init;}
    private WebAppSettingList WebAppSettings{ get;init;}
    private LoginStatusValidater LoginStatusValidater{ get;init;} = new LoginStatusValidater();
    private ConnectionModeUpdater ConnectionModeUpdater{ get;init;}
    private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores{ get;init;}
    private LoginAction LoginAction{ get;init;}
    private BRIVIRIOPropertyAPIFiltersFactory BRIVIRIOPropertyAPIFiltersFactory { get;init;}

    public ApplicationModePropertyWebApiActionHandler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, WebAppSettingList webAppSettings, ConnectionModeUpdater connectionModeUpdater, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores,BRIVIRIOPropertyAPIFiltersFactory aPIFiltersFactory) {
        SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        WebAppSettings = webAppSettings;
        ConnectionModeUpdater = connectionModeUpdater;
        ConnectionDestinationInfoStores = connectionDestinationInfoStores;
        LoginAction = new LoginAction(ConnectionDestinationInfoStores);
        this.BRIVIRIOPropertyAPIFiltersFactory = aPIFiltersFactory;
    }
 
    /// <summary>
    /// The lock is static, so it serializes mode changes across every instance of this handler.
    /// This keeps the version update, login and property caching of two requests from interleaving.
    /// </summary>
    private static object LockObject{ get;} = new object();

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        lock (LockObject)
        {        
            VersionInformation versionInformation = null;
            // TrySet leaves versionInformation null when the new mode is offline, so the early
            // return skips all device traffic. A failed connection makes TrySet throw after
            // reverting to offline mode, so nothing below that call runs.
            this.ConnectionModeUpdater.TrySet(id,propertyData,out  versionInformation);
            if(versionInformation == null)
            {
                return;
            }

            // The version is stored before login and caching, both of which work with the same
            // connection destination stores.
            ConnectionDestinationInfoStores[id].UpdateVersionInformation(versionInformation);

            IfNeededLogin(id);
            CatcheProperties(id);
           
        }
    }

    private void IfNeededLogin(string id)
    {
        // Login is attempted only in online mode, and only when the validator returns true for the
        // device's client.
        if (!WebAppSettings.OnlineMode)
        {
            return;
        }

        DeviceHttpClient deviceHttpClient = GetDeviceHttpClient(id);
        if(!LoginStatusValidater.Vaidate(deviceHttpClient))
        {
            return;
        }

        Device device = SolutionDevicesSettingsRepository.GetDevice(id);
        this.LoginAction.Login(device);   
    }

    private void CatcheProperties(string id)
    {
        Device device = SolutionDevicesSettingsRepository.GetDevice(id);        
        // Filters are chosen by the device's product model, so which properties get cached depends
        // on that model.
        FilteredBRIVIRIOPropertyAPIPostAction action = new FilteredBRIVIRIOPropertyAPIPostAction(BRIVIRIOPropertyAPIFiltersFactory.Create(device.ProductModel),ConnectionDestinationInfoStores);
        DeviceHttpClient deviceHttpClient = GetDeviceHttpClient(id);
        action.CatcheProperties(deviceHttpClient);
    }

    private DeviceHttpClient GetDeviceHttpClient(string id)
    {
        return DeviceHttpClient.GetClient(SolutionDevicesSettingsRepository.GetDevice(id));
    }
}

/// <summary>
/// General property handler: it writes the value into the local product model and then mirrors it
/// to the device when online.
/// </summary>
internal class DeviceSettingsActionWebApiActionHandler : ISetValueWebApiActionHandler
{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get;init;}
    private DeviceListService DeviceListService { get;init;}
    private ProductModelUnitGroupService ProductModelUnitGroupService { get;init;}
    private WebAppSettingList WebAppSettings{ get;init;}
    private BRIVIRIOPropertyAPIFiltersFactory BRIVIRIOPropertyAPIFiltersFactory { get;init;}
    private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores{ get;init;}


    public DeviceSettingsActionWebApiActionHandler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, DeviceListService deviceListService,ProductModelUnitGroupService productModelUnitGroupService,WebAppSettingList webAppSettings,BRIVIRIOPropertyAPIFiltersFactory briviRioPropertyAPIFiltersFactory,ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores) {
        SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        DeviceListService = deviceListService;
        ProductModelUnitGroupService = productModelUnitGroupService;
        WebAppSettings = webAppSettings;
        BRIVIRIOPropertyAPIFiltersFactory = briviRioPropertyAPIFiltersFactory;
        ConnectionDestinationInfoStores = connectionDestinationInfoStores;
    }
    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        string productID = DeviceListService.GetProductID(id);

        // The local update runs before the post. In offline mode the value is stored only locally,
        // and if the post throws, the local value has already changed.
        ProductModelUnitGroupService.Update(productID,propertyName,propertyData);

        IfNeededPostToDevice(id,propertyName,propertyData);
    }

    private void IfNeededPostToDevice(string id,string propertyName,BRIVIRIOPropertyAPIData propertyData)
    {
        if(!WebAppSettings.OnlineMode)
        {
            return;
        }
        
        DeviceHttpClient deviceHttpClient = GetDeviceHttpClient(id);
        Device device = SolutionDevicesSettingsRepository.GetDevice(id);
        FilteredBRIVIRIOPropertyAPIPostAction action = new FilteredBRIVIRIOPropertyAPIPostAction(BRIVIRIOPropertyAPIFiltersFactory.Create(device.ProductModel),ConnectionDestinationInfoStores);
        // The matched path suffix serves as the property name, and the whole property data is sent
        // in its string form.
        action.Post(deviceHttpClient,propertyName,propertyData.ToString(),null,false);
    }

    private DeviceHttpClient GetDeviceHttpClient(string id)
    {
        return DeviceHttpClient.GetClient(SolutionDevicesSettingsRepository.GetDevice(id));
    }
}

/// <summary>
/// A memory-division value that fails validation against the device's current settings is dropped
/// without error. A value that passes goes through the general device-settings path, and the
/// device's bitmap is cleared only after the new value is stored.
/// </summary>
internal class DivideMemoryWebApiActionHandler : ISetValueWebApiActionHandler
{
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository{ get;init;}

    private DeviceSettingsActionWebApiActionHandler Handler{ get;set;}
    public DivideMemoryWebApiActionHandler(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository,DeviceSettingsActionWebApiActionHandler handler)
    {
        SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
        Handler = handler;
    }

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        Device device = SolutionDevicesSettingsRepository.GetDevice(id);

        if(! DivideMemoryUpdateValidater.Validate(device.DeviceSettings,propertyData))
        {
            return;
        }

        Handler.Handle(id, propertyName, propertyData);
        device.CrearBitmap();
    }
}

internal static class SolutionDevicesSettingsRepositoryExtension
{
    /// <summary>
    /// Shared id lookup. Each call asks the repository for the solution settings again rather than
    /// keeping a device reference.
    /// </summary>
    public static Device GetDevice(this ISolutionDevicesSettingsRepository repository,string id)
    {
        return repository.GetSolutionDevicesSettings().Devices.Search(id);
    }
}

internal class UpdateDeviceInformationWebApiActionHandler : ISetValueWebApiActionHandler
{
    public UpdateDeviceInformationWebApiActionHandler(DeviceListService deviceListService)
    {
        DeviceListService = deviceListService;
    }

    private DeviceListService DeviceListService{ get;init;}

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        // The first CurrentValue entry carries the whole DeviceInformation as a JSON string, and
        // any further entries are ignored.
        DeviceInformation deviceInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceInformation>(propertyData.CurrentValue[0]);
        DeviceListService.Update(id,deviceInformation);
    }
}

/// <summary>
/// Validates the video area designer settings and saves them as one record of border colour, attach
/// width and horizontal and vertical division counts.
/// </summary>
internal class VideoAreaDesignerSettingsPropertyActionHandler : ISetValueWebApiActionHandler
{
    private const string borderColorID = @"DESIGNER_SETTINGS_BORDER_COLOR";
    private const string atattchWidthID = @"DESIGNER_SETTINGS_ATATTCH_WIDTH";
    private const string divisionNumberHID = @"DESIGNER_SETTINGS_DIVISION_NUMBER_H";
    private const string divisionNumberVID = @"DESIGNER_SETTINGS_DIVISION_NUMBER_V";

    private const int MuximumAtattchWidth = 15;
    private const int MuximumDivideNumber = 10;

    private IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository{ get;init;}

    public VideoAreaDesignerSettingsPropertyActionHandler(IVideoAreaDesignerSettingsRepository videoAreaDesignerSettingsRepository)
    {
        this.VideoAreaDesignerSettingsRepository = videoAreaDesignerSettingsRepository;
        
    }

    public void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData)
    {
        // A request must carry exactly four command ids; any other count is ignored without error.
        if(propertyData.Command_id.Length != 4)
        {
            return;
        }
        
        // These are the values used for any of the four ids missing from the request: a red
        // border, width 1 and two divisions each way.
        System.Drawing.Color color = System.Drawing.Color.FromArgb(255,0,0);
        int width = 1;
        int divisionNumberH = 2;
        int divisionNumberV = 2; 

        for(int i=0;i<=propertyData.Command_id.Length-1;i++)
        {
            if(propertyData.Command_id[i] == borderColorID)
            {
                // FromHtml accepts forms such as "#RRGGBB" or a named colour.
                color = System.Drawing.ColorTranslator.FromHtml(propertyData.CurrentValue[i]);
            }
            else if(propertyData.Command_id[i] == atattchWidthID)
            {
                width = int.Parse(propertyData.CurrentValue[i]);
                // Any out-of-range value aborts the whole update and nothing is saved. For
                // example, width 16 exceeds the limit of 15 and returns at once.
                if(MuximumAtattchWidth < width)
                {
                    return;
                }
            }
            else if(propertyData.Command_id[i] == divisionNumberHID)
            {
                // Division counts must lie in 1..10, so a value of 0 or 11 returns without saving.
                divisionNumberH = int.Parse(propertyData.CurrentValue[i]);
                if(divisionNumberH < 1)
                {
                    return;
                }

                if(MuximumDivideNumber < divisionNumberH)
                {
                    return;
                }                
            }
            else if(propertyData.Command_id[i] == divisionNumberVID)
            {
                divisionNumberV = int.Parse(propertyData.CurrentValue[i]);

                if(divisionNumberV < 1)
                {
                    return;
                }

                if(MuximumDivideNumber < divisionNumberV)
                {
                    return;
                }
            }
        }

        // This is reached only when every supplied value passed its checks, so the repository
        // receives one consistent record.
        VideoAreaDesignerSettings videoAreaDesignerSettings = new VideoAreaDesignerSettings(color,width,divisionNumberH,divisionNumberV);
        VideoAreaDesignerSettingsRepository.Update(videoAreaDesignerSettings);        
    }
}
