using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server;
using BRIVIRIO.Product;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using SwitcherStandIn;

namespace AlvaRix.Tests;

/// <summary>
/// Device settings of the three series and the domain's factories, joined as the server joins them
/// (008 InstanceContainerInitializer), from a product_and_keys object and fetch targets the test gives.
/// </summary>
internal static class Devices
{
    /// <summary>
    /// One product_and_keys entry. The series name also serves as the fetch target, converter,
    /// init, link and API filter group.
    /// </summary>
    private static JObject Keys(string product, string series, string pixels, string option) => JObject.Parse(
        $"{{'Product':'{product}','FetchTarget':'{series}','ResolutionPixelGroup':'{pixels}','ConverterGroup':'{series}'," +
        $"'InitGroup':'{series}','LinkGroup':'{series}','APIFilter':'{series}','OptionConnector':'{option}'}}");

    /// <summary>
    /// The two MSD models share the MSD-V pixel group. Only MSD-V62 has an option connector.
    /// </summary>
    internal static readonly JObject ProductAndKeys = new JObject { ["Keys"] = new JArray(Keys("ICP-V41U", "ICP-V4", "ICP-V4", "None"),
        Keys("MSD-V41U", "MSD-V4", "MSD-V", "None"), Keys("MSD-V62", "MSD-V6", "MSD-V", "MSD-V6")) };

    /// <summary>The properties every unit has: those the series' group factories read while they build.</summary>
    private static readonly (string, string)[] Base =
    {
        ("property/outputsettings/port.json", Ports("out1a", "out1b", "out2a", "out2b")),
        ("property/crosspoint/name_edit.json", "{'Param':[{'Current':'IN1'}]}"),
        ("property/outputimage/output_image_disp.json", "{'Position':{'Param':[]}}"),
        ("property/outputimage/resolution.json", "{'Data':[{'id':'RESOLUTION_AUTO_A'}],'Param':[{'Current':0}]}"),
    };

    internal static string Ports(params string[] ids) =>
        new JObject { ["PortType"] = new JArray(new JObject { ["Port"] = new JArray(ids.Select(s => new JObject { ["id"] = s })) }) }.ToString();

    internal static ProductModelUnit Unit(Dispatcher dispatcher, string model, string version, params (string Name, string Json)[] properties)
    {
        var nodes = new StoreNodeCollection();
        // A property the test gives replaces the Base property of the same name. The remaining
        // Base properties come first, then the test's.
        foreach (var (name, json) in Base.Where(s => properties.All(p => p.Name != s.Item1)).Concat(properties))
        {
            var value = JObject.Parse(json);
            nodes.Add(new StoreNode(name, value, null!, value));
        }
        var unit = new ProductModelUnit(ProductModelUnitID.GetID(), model, nodes, version);
        unit.Subscribe(dispatcher);
        return unit;
    }

    /// <summary>
    /// Values are looked up by the unit's product ID and the property name joined with a comma.
    /// </summary>
    internal static JToken Value(ProductModelUnit unit, string name) => (JToken)unit.GetValue(unit.ProductID + "," + name);

    /// <summary>fetch_targets.json of every series: the properties and property name patterns the group factories look up.</summary>
    private sealed class FetchTargets : IFetchTargetReader
    {
        /// <summary>
        /// Every key gets the same targets, so all three series look up the same names. The second
        /// dictionary holds regular expressions for property names, not fixed names.
        /// </summary>
        public FetchTargetGroup Read(string key) => new FetchTargetGroup(
            new Dictionary<string, string> { ["Resolution"] = "property/outputimage/resolution.json", ["SwitchingMode"] = "property/crosspoint/switching_mode.json",
                ["InputMode"] = "property/image_input_mode.json", ["ImageDisp"] = "property/outputimage/output_image_disp.json" },
            new Dictionary<string, string> { ["CommandEdit"] = "property/controlcommand/cmd_[0-9]+.json", ["ReplyCommand"] = "property/controlcommand/reply_[0-9]+.json",
                ["CommandLink"] = "property/controlcommand/link_[0-9a-z_]+.json", ["BlinkingIlluminate"] = "property/controlcommand/blinking_illuminate_[0-9a-z]+.json" });
    }

    /// <summary>One instance of each class that depends on product_and_keys, set up as 008's InstanceContainerInitializer does.</summary>
    private static readonly ProductAndKeyPairsDependencyInstanceContainer Container = CreateContainer(ProductAndKeys, new FetchTargets());

    internal static ProductAndKeyPairsDependencyInstanceContainer CreateContainer(object productAndKeys, IFetchTargetReader fetchTargets)
    {
        var container = new ProductAndKeyPairsDependencyInstanceContainer(productAndKeys);
        // The dto takes the resolution pixel group factory from the same container, so the
        // container has to exist before the dto does.
        var dto = new ModelSeriesJSONFetcherFactoryDto(fetchTargets, s => new ProductJSONFetcher(s), s => new PortJSONFetcher(s),
            (s, url, group) => new ResolutionFetcher(s, url, group), Get<BRIVIRIOResolutionPixelGroupFactory>(container));
        container.SetDependencyOptions(new DependencyOptionGroup(new List<DependencyOption>
        {
            new(typeof(IModelSeriesJSONFetcherFactoryDtoDependency), s => ((IModelSeriesJSONFetcherFactoryDtoDependency)s).SetFetcherFactoryDto(dto)),
            new(typeof(IModelSeriesJSONFetcherFactoryDependency),
                s => ((IModelSeriesJSONFetcherFactoryDependency)s).SetModelSeriesJSONFetcherFactory(Get<ModelSeriesJSONFetcherFactory>(container))),
        }));
        return container;
    }

    internal static T Get<T>(ProductAndKeyPairsDependencyInstanceContainer container) => (T)container.GetInstance(typeof(T));

    internal static T Get<T>() => Get<T>(Container);

    /// <summary>
    /// The repository of a default solution of one device kept in a solution folder, with its device memories, as the
    /// server's WebAppObjectCreator joins them, over the test's own source of device settings.
    /// </summary>
    internal static SolutionDevicesSettingsRepository Repository(string folder, Dispatcher dispatcher, params (string, string)[] properties)
    {
        var creatable = new Creatable(dispatcher, properties);
        var defaults = new DefaultDeviceSettingsCreatable(creatable);
        var memories = new DeviceMemoryInitializer(creatable, new DeviceMemoryGroupDtoGroup(new[] { DeviceMemoryType.CrossPoint, DeviceMemoryType.Preset, DeviceMemoryType.Pattern }
            .Select(s => new DeviceMemoryGroupDto(s, new[] { "property/crosspoint/" }, _ => { }, 2)).ToList()));
        var settings = SolutionDevicesSettings.CreateDefault(defaults, creatable, Get<OptionServiceFactory>());
        settings.RegisterDeviceMemoryInitializer(memories);
        var repository = new SolutionDevicesSettingsRepository(folder, settings,
            new SolutionDirectory(defaults, creatable, dispatcher, Get<IDKJSONConverterGroupFactory>(), Get<OptionServiceFactory>()));
        repository.RegisterDeviceMemoryInitializer(memories);
        return repository;
    }

    /// <summary>What the server updates when a device's property API data comes in, over the devices of one solution.</summary>
    internal static ProductModelUnitGroupService Service(Dispatcher dispatcher, params ProductModelUnit[] units)
    {
        // Devices are numbered in the order of the units, from 0001: two units give 0001 and 0002.
        var devices = new DeviceList(units.Select((s, i) => new Device((i + 1).ToString("0000"), s)).ToList(), new EntityID(), null!);
        var settings = new SolutionDevicesSettings(new Solution("0001", "Solution1", new List<string>()), new ProjectList(new EntityID()),
            new DeviceGroupList(new EntityID()), devices, null!, Get<OptionServiceFactory>());
        var register = new SolutionDevicesSettingsEventRegister();
        var repository = new SolutionDevicesSettingsRepository("", settings, null!, register);
        return new ProductModelUnitGroupServiceFactory(Get<IDKJSONConverterGroupFactory>(), Get<IDKJSONInitializerGroupFactory>(), Get<IDKJSONLinkerGroupFactory>())
            .Create(repository, dispatcher, register);
    }

    /// <summary>The data the writer posts to a device for one property, as "property name: data".</summary>
    internal static string[] Sent(ProductModelUnit unit, string name)
    {
        var converter = Get<IDKJSONConverterGroupFactory>().Create(unit).GetConverter(name);
        // The ports are those of the converter's port type index.
        var ports = new PortJSONFetcher(new ProductJSONFetcher(unit)).GetPorts(name, converter.PortTypeIndex);
        return new SendingDeviceDataCreator(unit.ProductID, converter, ports).Create(unit).Select(s => s.PropertyName + ": " + s.DataString).ToArray();
    }
}

/// <summary>
/// The default solution's device 0001 and the services over it, from the server's run-time data (product_and_keys.json,
/// fetch_targets.json, option_connectors.json, the model data) joined as 006 WebAppObjectCreator joins them.
/// </summary>
internal sealed class ShippedSolution
{
    /// <summary>
    /// Never times out and ignores progress, so the write runs without a form.
    /// </summary>
    private sealed class NoProgressBar : IProgressBarFormProcessClient
    {
        public bool IsTimeout => false;
        public void SetMaximum(int maximum) { }
        public void AddCount() { }
        public void CloseForm() { }
    }

    /// <summary>
    /// Built from the server's own readers, not from the test's product_and_keys and fetch targets.
    /// </summary>
    private static readonly ProductAndKeyPairsDependencyInstanceContainer Container = Devices.CreateContainer(new ProductAndKeysReader().Read(), new FetchTargetReader());
    private readonly SolutionDevicesSettingsEventRegister register = new();
    private readonly ProductModelUnitCreatable creatable;
    private readonly ProductModelUnitGroupService service;

    internal SolutionDevicesSettingsRepository Repository { get; }

    internal ShippedSolution()
    {
        var dispatcher = new Dispatcher();
        var options = Get<OptionServiceFactory>();
        creatable = new ProductModelUnitCreatable(new ProductModelUnitPropertyLoader(), new ProductModelUnitFactory(dispatcher, options, Get<VideoAreaDesignService>()), options);
        // The register given here is also shared with the service and with the stores in WriteTo,
        // so all of them see the same repository events.
        Repository = new SolutionDevicesSettingsRepository("", SolutionDevicesSettings.CreateDefault(new DefaultDeviceSettingsCreatable(creatable), creatable, options), null!, register);
        service = new ProductModelUnitGroupServiceFactory(Get<IDKJSONConverterGroupFactory>(), Get<IDKJSONInitializerGroupFactory>(), Get<IDKJSONLinkerGroupFactory>())
            .Create(Repository, dispatcher, register);
    }

    internal T Get<T>() => Devices.Get<T>(Container);

    /// <summary>The configuration form's choice of model, firmware and option boards for device 0001.</summary>
    internal Device Choose(string model, string version, OptionConnectorGroup? boards = null)
    {
        // The device is read again after the update, so the caller gets the settings as they stand
        // afterwards.
        new DeviceUpdater(Repository).UpdateTargetFirmware("0001", model, version, boards);
        return new DeviceQuery(Repository).GetDevice("0001");
    }

    /// <summary>What the server's SetValue does with a device property (006 DeviceSettingsActionWebApiActionHandler).</summary>
    internal void SetValue(Device device, string name, string dataString) =>
        service.Update(device.DeviceSettings.ProductID, name, BRIVIRIOPropertyAPIData.Create(dataString));

    /// <summary>The server's WriteToDevice of device 0001 to a switcher stand-in; gives back what the writer learnt of the device.</summary>
    internal ConnectionDestinationInfoStoreGroup WriteTo(Switcher switcher)
    {
        var stores = new ConnectionDestinationInfoStoreGroup(Repository, register);
        // The switcher is stopped even when the write throws. The stores are returned only after a
        // write that finished.
        switcher.Start();
        try
        {
            new WriteToDeviceAction(Repository, Get<IDKJSONConverterGroupFactory>(), Get<OptionServiceFactory>(), Get<IDKJSONRestorationGroupFactory>(), creatable, stores,
                Get<BRIVIRIOPropertyAPIFiltersFactory>()).Handle("0001", new NoProgressBar());
        }
        finally { switcher.Stop(); }
        return stores;
    }
}
