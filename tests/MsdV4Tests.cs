using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server;
using BRIVIRIOFlux;
using SwitcherStandIn;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>
/// An MSD-V41U device of the shipped model data (firmware 3.00.00 and 3.01.04) and the shipped product_and_keys.json and
/// fetch_targets.json, given to device 0001 as the configuration form gives it (DeviceUpdater), with the server's parts
/// joined as 006 WebAppObjectCreator joins them; online against the switcher stand-in on 127.0.0.1 (TCP 1100, HTTP 80).
/// </summary>
public class MsdV4Tests
{
    private const string Older = "3.00.00", Newer = "3.01.04";
    private const string Resolution = "property/outputimage/resolution.json";
    private static readonly ProductAndKeyPairsDependencyInstanceContainer Container = Devices.CreateContainer(new ProductAndKeysReader().Read(), new FetchTargetReader());

    private sealed class NoProgressBar : IProgressBarFormProcessClient
    {
        public bool IsTimeout => false;
        public void SetMaximum(int maximum) { }
        public void AddCount() { }
        public void CloseForm() { }
    }

    private readonly Dispatcher dispatcher = new();
    private readonly SolutionDevicesSettingsEventRegister register = new();
    private readonly ProductModelUnitCreatable creatable;
    private readonly SolutionDevicesSettingsRepository repository;
    private readonly ProductModelUnitGroupService service;

    public MsdV4Tests()
    {
        var options = Get<OptionServiceFactory>();
        creatable = new ProductModelUnitCreatable(new ProductModelUnitPropertyLoader(), new ProductModelUnitFactory(dispatcher, options, Get<VideoAreaDesignService>()), options);
        repository = new SolutionDevicesSettingsRepository("", SolutionDevicesSettings.CreateDefault(new DefaultDeviceSettingsCreatable(creatable), creatable, options), null!, register);
        service = new ProductModelUnitGroupServiceFactory(Get<IDKJSONConverterGroupFactory>(), Get<IDKJSONInitializerGroupFactory>(), Get<IDKJSONLinkerGroupFactory>())
            .Create(repository, dispatcher, register);
    }

    private static T Get<T>() => Devices.Get<T>(Container);

    /// <summary>The configuration form's choice of model and firmware for the device.</summary>
    private Device Choose(string version)
    {
        new DeviceUpdater(repository).UpdateTargetFirmware("0001", "MSD-V41U", version, null);
        return new DeviceQuery(repository).GetDevice("0001");
    }

    /// <summary>What the server's SetValue does with a device property (006 DeviceSettingsActionWebApiActionHandler).</summary>
    private void SetValue(Device device, string name, string dataString) =>
        service.Update(device.DeviceSettings.ProductID, name, BRIVIRIOPropertyAPIData.Create(dataString));

    [Fact]
    public void A_set_output_crop_goes_through_the_MSD_V4_converter_into_the_image_display()
    {
        var device = Choose(Older);

        SetValue(device, "property/outputimage/image_crop.json", "id%5B%5D=IMAGE_CROP_L&value%5B%5D=10.00&port=out1");

        Assert.Equal(1000, (int)Devices.Value(device.DeviceSettings, "property/outputimage/image_crop.json")["Number"]![0]!["Param"]![0]!["Current"]!);
        Assert.Equal(new[] { 192, 0, 0, 0 }, Devices.Value(device.DeviceSettings, "property/outputimage/output_image_disp.json")["Crop"]!["Param"]![0]!["Current"]!.Select(s => (int)s));
    }

    [Fact]
    public void Writing_to_an_older_firmware_posts_an_auto_B_resolution_of_an_SDVoE_output_that_the_filters_mark_incompatible()
    {
        const string autoB = "id%5B%5D=RESOLUTION_AUTO_B&value%5B%5D=1&port=out1";
        var device = Choose(Older);
        device.UpdateIPAddress("127.0.0.1");
        SetValue(device, Resolution, autoB);
        var stores = new ConnectionDestinationInfoStoreGroup(repository, register);
        var switcher = new Switcher("MSD-V41U", Older, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot/BrowserPages/MSD-V4/wwwroot/html/brivirio_js/model_data"));
        switcher.Start();
        try
        {
            new WriteToDeviceAction(repository, Get<IDKJSONConverterGroupFactory>(), Get<OptionServiceFactory>(), Get<IDKJSONRestorationGroupFactory>(), creatable, stores,
                Get<BRIVIRIOPropertyAPIFiltersFactory>()).Handle("0001", new NoProgressBar());
        }
        finally { switcher.Stop(); }

        var filters = Get<BRIVIRIOPropertyAPIFiltersFactory>().Create("MSD-V41U");
        Assert.True(filters.Validate(stores["0001"].GetDto(), Resolution, autoB));
        Assert.Equal(BRIVIRIOPropertyAPIFilterResultType.InCompatible, filters.Filter(stores["0001"].GetDto(), Resolution, autoB).Type);
        Assert.Contains(switcher.Posts, s => s.Property == Resolution && s.Body == autoB && s.Applied);
    }

    [Fact]
    public void Only_the_newer_firmware_writes_the_image_input_mode_and_positions_with_their_dots()
    {
        string[] Written(string version)
        {
            var unit = Choose(version).DeviceSettings;
            return new SendingDeviceDataCreatorFactory(Get<IDKJSONConverterGroupFactory>()).Create(unit).Create(unit).Select(s => s.PropertyName + ": " + s.DataString).ToArray();
        }

        var older = Written(Older);
        var newer = Written(Newer);

        Assert.DoesNotContain(older, s => s.StartsWith("property/image_input_mode.json"));
        Assert.Contains("property/outputimage/image_position.json: id%5B%5D=IMAGE_POSITION_H&value%5B%5D=0.00&port=out1", older);
        Assert.Contains("property/image_input_mode.json: id%5B%5D=INPUT_MODE_PERCENT&value%5B%5D=0&port=window1", newer);
        Assert.Contains("property/outputimage/image_position.json: id%5B%5D=IMAGE_POSITION_H&id%5B%5D=IMAGE_POSITION_H_dot&value%5B%5D=0.00&value%5B%5D=0&port=out1", newer);
    }
}
