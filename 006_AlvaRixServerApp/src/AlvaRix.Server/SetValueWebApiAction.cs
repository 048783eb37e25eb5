/*
 * Routes a set-value web request to one handler by matching the request path against a table of
 * regular expressions. The constructor builds the shared services from the entity and dependency
 * groups and then registers every handler, so the table is complete before Handle can be called.
 * Handle drops the first non-empty path segment and parses the data string once. It then passes
 * the id, the remaining suffix and the parsed data to the first handler whose pattern matches. A
 * suffix that matches no pattern is ignored.
 */
using AlvaRix.Domain;
using AlvaRix.Application;
using System.Text.RegularExpressions;
using System.Web;
using AlvaRix.Infrastructure;
using System;
using System.Linq;
using Newtonsoft;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AlvaRix.Server;

public class SetValueWebApiAction{    
    private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get;init;}
    private DeviceListService DeviceListService { get;init;}
    private ProductModelUnitGroupService ProductModelUnitGroupService { get;init;}
    private WebAppSettingList WebAppSettings{ get;init;}
    private IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository{ get;init;}
    private ConnectionModeUpdater ConnectionModeUpdater{ get;init;}
    private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores{ get;init;}

    private BRIVIRIOPropertyAPIFiltersFactory BRIVIRIOPropertyAPIFiltersFactory { get;init;}
    private BRIVIRIOFlux.Dispatcher Dispatcher { get;init;}

    /// <summary>
    /// Keys are regular expressions that match anywhere in the suffix, because IsMatch is not
    /// anchored. Several keys map to the same handler instance.
    /// </summary>
    private Dictionary<string,ISetValueWebApiActionHandler> HandlerTable{ get; set;} = new Dictionary<string, ISetValueWebApiActionHandler>();

    /// <summary>
    /// One DeviceListService and one ProductModelUnitGroupService are created here and handed to
    /// the handlers, so every handler works on the same service instances.
    /// </summary>
    internal SetValueWebApiAction(SetValueWebApiEntityGroup entities,
     SetValueWebApiProductAndKeyPairsDependencyGroup dependencies,
     ISolutionDevicesSettingsEventRegister eventRegister,
     ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores,
     BRIVIRIOPropertyAPIFiltersFactory briviRioPropertyAPIFiltersFactory) {
        SolutionDevicesSettingsRepository = entities.SolutionDevicesSettingsRepository;
        DeviceListService  = new DeviceListService(SolutionDevicesSettingsRepository, eventRegister); 
        ProductModelUnitGroupServiceFactory productModelUnitGroupServiceFactory = new ProductModelUnitGroupServiceFactory(dependencies.ConverterGroupFactory, dependencies.InitializerGroupFactory, dependencies.LinkerGroupFactory);
        this.ProductModelUnitGroupService = productModelUnitGroupServiceFactory.Create(this.SolutionDevicesSettingsRepository, entities.Dispatcher, eventRegister);
        VideoAreaDesignerSettingsRepository = entities.VideoAreaDesignerSettingsRepository;
        Dispatcher = entities.Dispatcher;
        WebAppSettings = entities.WebAppSettings; 
        ConnectableDeviceValidater ConnectableDeviceValidater = new ConnectableDeviceValidater(dependencies.OptionServiceFactory); 
        ConnectionModeUpdater = new ConnectionModeUpdater(SolutionDevicesSettingsRepository, WebAppSettings, ConnectableDeviceValidater);
        ConnectionDestinationInfoStores = connectionDestinationInfoStores;
        this.BRIVIRIOPropertyAPIFiltersFactory = briviRioPropertyAPIFiltersFactory;
        AddHandlers();
    }

    public void Handle(string path,string id,string dataString)
    {
        // For example, "/api/property/about/x.json" splits into "", "api", "property", "about" and
        // "x.json". Dropping the empties and the first segment gives "property/about/x.json",
        // which matches "property/about".
        string[] actionNames = path.Split('/');
        string pathSuffix = String.Join("/", actionNames.Where(s => !string.IsNullOrEmpty(s)).Skip(1));
        BRIVIRIOPropertyAPIData propertyData = BRIVIRIOPropertyAPIData.Create(dataString);
        // The break means only the first match runs, so a broad pattern that also matches a
        // specific path must come after that path's pattern.
        foreach(var handler in HandlerTable)
        {
            if(Regex.IsMatch(pathSuffix,handler.Key))
            {
                handler.Value.Handle(id,pathSuffix,propertyData);
                break;
            }
        }
    }

    private void AddHandlers()
    {
        // One device-settings handler instance serves the divide-memory route, both memories
        // routes and the catch-all route.
        DeviceSettingsActionWebApiActionHandler deviceSettingsActionHandler = new DeviceSettingsActionWebApiActionHandler(SolutionDevicesSettingsRepository,DeviceListService,ProductModelUnitGroupService,WebAppSettings,BRIVIRIOPropertyAPIFiltersFactory,ConnectionDestinationInfoStores);

        AddHandler("property/webappsettings/application_mode.json",new ApplicationModePropertyWebApiActionHandler(SolutionDevicesSettingsRepository,WebAppSettings,ConnectionModeUpdater,ConnectionDestinationInfoStores,BRIVIRIOPropertyAPIFiltersFactory));

        // This pattern also matches "property/webappsettings/application_mode.json", so the
        // application-mode entry is added before it.
        AddHandler("property/webappsettings",new UpdateDeviceInformationWebApiActionHandler(this.DeviceListService));

        AddHandler("property/about",new AboutPropertyWebApiActionHandler(SolutionDevicesSettingsRepository));

        AddHandler("property/videoareadesignersettings",new VideoAreaDesignerSettingsPropertyActionHandler(VideoAreaDesignerSettingsRepository));

        AddHandler("property/bitmap/divide_memory.json",new DivideMemoryWebApiActionHandler(SolutionDevicesSettingsRepository,deviceSettingsActionHandler));

        DeviceMemoriesWebApiActionHandler deviceMemoriesHandler = new DeviceMemoriesWebApiActionHandler(SolutionDevicesSettingsRepository,Dispatcher,deviceSettingsActionHandler);
        AddHandler("property/userpreset/(store|recall|edit)_",deviceMemoriesHandler);
        AddHandler("property/crosspoint/(recall_crosspoint|pinp_pattern_select).json",deviceMemoriesHandler);

        // This catch-all covers every other property path and is added last, after all the
        // specific patterns.
        AddHandler("property/",deviceSettingsActionHandler);
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the same pattern is registered twice, which would
    /// fail construction.
    /// </summary>
    private void AddHandler(string pattern, ISetValueWebApiActionHandler handler)
    {
        HandlerTable.Add(pattern,handler);
    }
}
