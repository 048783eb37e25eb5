using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using SwitcherStandIn;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>
/// An MSD-42U (MSD-V6 series) from the server's run-time data (product_and_keys.json, fetch_targets.json,
/// option_connectors.json, its model data), made the solution's device as the configuration form makes it (DeviceUpdater),
/// with the server's settings, services and writer joined as WebAppObjectCreator joins them.
/// </summary>
public class MsdV6Tests
{
    private const string Model = "MSD-42U";
    private readonly Dispatcher dispatcher = new Dispatcher();
    private readonly SolutionDevicesSettingsEventRegister register = new SolutionDevicesSettingsEventRegister();
    private readonly ProductAndKeyPairsDependencyInstanceContainer container = Devices.CreateContainer(new ProductAndKeysReader().Read(), new FetchTargetReader());
    private readonly ProductModelUnitCreatable creatable;
    private readonly SolutionDevicesSettingsRepository repository;
    private readonly ProductModelUnitGroupService service;

    public MsdV6Tests()
    {
        var options = Get<OptionServiceFactory>();
        creatable = new ProductModelUnitCreatable(new ProductModelUnitPropertyLoader(), new ProductModelUnitFactory(dispatcher, options, Get<VideoAreaDesignService>()), options);
        repository = new SolutionDevicesSettingsRepository("", SolutionDevicesSettings.CreateDefault(new DefaultDeviceSettingsCreatable(creatable), creatable, options), null!, register);
        service = new ProductModelUnitGroupServiceFactory(Get<IDKJSONConverterGroupFactory>(), Get<IDKJSONInitializerGroupFactory>(), Get<IDKJSONLinkerGroupFactory>())
            .Create(repository, dispatcher, register);
    }

    private sealed class NoProgressBar : IProgressBarFormProcessClient
    {
        public bool IsTimeout => true;
        public void SetMaximum(int maximum) { }
        public void AddCount() { }
        public void CloseForm() { }
    }

    private T Get<T>() => Devices.Get<T>(container);

    private Device MSD42U(string version, OptionConnectorGroup? boards = null)
    {
        new DeviceUpdater(repository).UpdateTargetFirmware("0001", Model, version, boards);
        return new DeviceQuery(repository).GetDevice("0001");
    }

    private void SetValue(Device device, string name, string dataString) => service.Update(device.ProductID, name, BRIVIRIOPropertyAPIData.Create(dataString));

    [Fact]
    public void A_position_set_on_an_MSD_42U_is_scaled_by_the_MSD_V6_converter_and_linked_into_its_output_image_in_pixels()
    {
        const string position = "property/outputimage/image_position.json";
        var device = MSD42U("2.00.01");

        SetValue(device, position, "id%5B%5D=IMAGE_POSITION_H&value%5B%5D=25&port=pinp1");

        Assert.Equal(2500, (int)Devices.Value(device.DeviceSettings, position)["Number"]![0]!["Param"]![1]!["Current"]!);
        Assert.Equal(480, (int)Devices.Value(device.DeviceSettings, "property/outputimage/output_image_disp.json")["Position"]!["Param"]![1]!["Current"]![0]!);
    }

    [Fact]
    public void Writing_to_an_MSD_42U_older_than_firmware_2_00_01_posts_what_its_API_filters_mark_incompatible_as_it_is()
    {
        const string resolution = "property/outputimage/resolution.json", autoB = "id%5B%5D=RESOLUTION_AUTO_B&value%5B%5D=1&port=out1";
        var device = MSD42U("2.00.01");
        device.UpdateIPAddress("127.0.0.1");
        SetValue(device, resolution, autoB);
        var stores = new ConnectionDestinationInfoStoreGroup(repository, register);
        var filters = Get<BRIVIRIOPropertyAPIFiltersFactory>();
        var switcher = new Switcher(Model, "1.00.00", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot/BrowserPages/MSD-V6/wwwroot/html/brivirio_js/model_data"));
        switcher.Start();
        try
        {
            new WriteToDeviceAction(repository, Get<IDKJSONConverterGroupFactory>(), Get<OptionServiceFactory>(), Get<IDKJSONRestorationGroupFactory>(), creatable, stores, filters)
                .Handle("0001", new NoProgressBar());
        }
        finally { switcher.Stop(); }

        Assert.Equal(BRIVIRIOPropertyAPIFilterResultType.InCompatible, filters.Create(Model).Filter(stores["0001"].GetDto(), resolution, autoB).Type);
        Assert.Contains(switcher.Posts, s => s.Property == resolution && s.Body == autoB);
    }

    [Fact]
    public void Option_boards_chosen_for_the_slots_of_an_MSD_42U_set_its_port_settings()
    {
        var slots = new OptionConnectorInformationGroupQuery(repository, new OptionConnectorsReader()).GetOptionConnectorInformationGroup(Model);
        OptionConnectorBoardModel Board(OptionConnectorKey slot) => slot.Type == OptionConnectorType.In ? OptionConnectorBoardModel.SDVoEFiber
            : slot.Number == 1 ? OptionConnectorBoardModel.HDBaseT : OptionConnectorBoardModel.SDVoE;
        var boards = new OptionConnectorGroup(slots.Select(s => new OptionConnector(s.Type, s.Number, Board(s))).ToList());

        var settings = MSD42U("2.00.01", boards).DeviceSettings;

        JToken Ports(string group) => Devices.Value(settings, $"property/{group}/port.json")["PortType"]![0]!["Port"]!;
        Assert.Equal(1, (int)Ports("inputsettings")[5]!["pattern"]!);
        Assert.Equal(new[] { "OUT1A:", "HDBaseT OUT 1B:1", "OUT2A:", "10GbE OUT2B:2" }, Ports("outputsettings").Select(s => s["name"] + ":" + s["pattern"]));
        Assert.Equal(new[] { "RS-232C", "HDBaseT OUT 1B", "10GbE OUT2B", "10GbE IN 6B" }, Ports("rs232csettings").Select(s => (string)s["name"]!));
        Assert.Equal(boards, new OptionConnectorGroupQuery(new DeviceQuery(repository), Get<OptionServiceFactory>()).GetOptionConnectorGroup("0001"));
    }
}
