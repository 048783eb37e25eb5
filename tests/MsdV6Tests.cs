/*
 * Builds every test from a ShippedSolution over the series' own model data. The position test
 * traces one scaled value into a linked property. The write test runs against a Switcher reporting
 * firmware 1.00.00. The option test fits boards to the model's slot list, then checks the port
 * settings they produce and that the device reports the same boards back.
 */
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Newtonsoft.Json.Linq;
using SwitcherStandIn;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>
/// An MSD-42U (MSD-V6 series) of the shipped model data (firmware 1.00.00 and 2.00.01) and option slots, made the
/// solution's device as the configuration form makes it.
/// </summary>
public class MsdV6Tests
{
    private const string Model = "MSD-42U";
    private readonly ShippedSolution solution = new();

    [Fact]
    public void A_position_set_on_an_MSD_42U_is_scaled_by_the_MSD_V6_converter_and_linked_into_its_output_image_in_pixels()
    {
        const string position = "property/outputimage/image_position.json";
        var device = solution.Choose(Model, "2.00.01");

        solution.SetValue(device, position, "id%5B%5D=IMAGE_POSITION_H&value%5B%5D=25&port=pinp1");

        // A position of 25 is kept scaled by 100 as 2500 at Param index 1, the entry for pinp1.
        // The linked output_image_disp holds 480 pixels there.
        Assert.Equal(2500, (int)Devices.Value(device.DeviceSettings, position)["Number"]![0]!["Param"]![1]!["Current"]!);
        Assert.Equal(480, (int)Devices.Value(device.DeviceSettings, "property/outputimage/output_image_disp.json")["Position"]!["Param"]![1]!["Current"]![0]!);
    }

    [Fact]
    public void Writing_to_an_MSD_42U_older_than_firmware_2_00_01_posts_what_its_API_filters_mark_incompatible_as_it_is()
    {
        const string resolution = "property/outputimage/resolution.json", autoB = "id%5B%5D=RESOLUTION_AUTO_B&value%5B%5D=1&port=out1";
        // Settings are made for 2.00.01 while the Switcher reports 1.00.00, so the write goes to
        // an older firmware.
        var device = solution.Choose(Model, "2.00.01");
        device.UpdateIPAddress("127.0.0.1");
        solution.SetValue(device, resolution, autoB);
        var switcher = new Switcher(Model, "1.00.00", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot/BrowserPages/MSD-V6/wwwroot/html/brivirio_js/model_data"));

        var stores = solution.WriteTo(switcher);

        Assert.Equal(BRIVIRIOPropertyAPIFilterResultType.InCompatible,
            solution.Get<BRIVIRIOPropertyAPIFiltersFactory>().Create(Model).Filter(stores["0001"].GetDto(), resolution, autoB).Type);
        // This checks only that the body was posted unchanged, not whether the Switcher applied
        // it.
        Assert.Contains(switcher.Posts, s => s.Property == resolution && s.Body == autoB);
    }

    [Fact]
    public void Option_boards_chosen_for_the_slots_of_an_MSD_42U_set_its_port_settings()
    {
        var slots = new OptionConnectorInformationGroupQuery(solution.Repository, new OptionConnectorsReader()).GetOptionConnectorInformationGroup(Model);
        // Every input slot gets an SDVoE fiber board. Output slots get HDBaseT in slot number 1
        // and SDVoE in any other slot.
        OptionConnectorBoardModel Board(OptionConnectorKey slot) => slot.Type == OptionConnectorType.In ? OptionConnectorBoardModel.SDVoEFiber
            : slot.Number == 1 ? OptionConnectorBoardModel.HDBaseT : OptionConnectorBoardModel.SDVoE;
        var boards = new OptionConnectorGroup(slots.Select(s => new OptionConnector(s.Type, s.Number, Board(s))).ToList());

        var settings = solution.Choose(Model, "2.00.01", boards).DeviceSettings;

        JToken Ports(string group) => Devices.Value(settings, $"property/{group}/port.json")["PortType"]![0]!["Port"]!;
        // The boards show in the port lists: output 1B becomes HDBaseT with pattern 1, and 2B
        // becomes 10GbE with pattern 2. Ports that carry a board follow the base RS-232C port.
        Assert.Equal(1, (int)Ports("inputsettings")[5]!["pattern"]!);
        Assert.Equal(new[] { "OUT1A:", "HDBaseT OUT 1B:1", "OUT2A:", "10GbE OUT2B:2" }, Ports("outputsettings").Select(s => s["name"] + ":" + s["pattern"]));
        Assert.Equal(new[] { "RS-232C", "HDBaseT OUT 1B", "10GbE OUT2B", "10GbE IN 6B" }, Ports("rs232csettings").Select(s => (string)s["name"]!));
        // Reading the option connectors back through DeviceQuery gives the same group that was
        // chosen.
        Assert.Equal(boards, new OptionConnectorGroupQuery(new DeviceQuery(solution.Repository), solution.Get<OptionServiceFactory>()).GetOptionConnectorGroup("0001"));
    }
}
