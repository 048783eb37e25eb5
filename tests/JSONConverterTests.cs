/*
 * Each test builds units from Devices.Unit with only the properties the converters need. It pushes
 * one encoded API string through Devices.Service, then reads the stored JSON back with
 * Devices.Value and the outgoing posts with Devices.Sent. The image input mode test sets up two
 * units of one model at different firmware to show the version gate. The other tests use a single
 * unit and trace one port or output through both directions.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>
/// What a device reports goes into its settings through the series' JSON converters (ProductModelUnitGroupService.Update),
/// and what the writer posts to the device comes out of them (SendingDeviceDataCreator).
/// </summary>
public class JSONConverterTests
{
    /// <summary>
    /// Wraps the string in BRIVIRIOPropertyAPIData the way a device's reply arrives, keyed by the
    /// unit's ProductID so the service finds the right device.
    /// </summary>
    private static void Update(ProductModelUnitGroupService service, BRIVIRIO.Product.ProductModelUnit unit, string name, string apiData) =>
        service.Update(unit.ProductID, name, BRIVIRIOPropertyAPIData.Create(apiData));

    [Fact]
    public void ICP_V4_cross_point_takes_a_video_switch_and_posts_audio_only_for_outputs_with_selectable_audio()
    {
        const string name = "property/crosspoint/channel_select.json";
        var dispatcher = new Dispatcher();
        var unit = Devices.Unit(dispatcher, "ICP-V41U", "1.00",
            ("property/crosspoint/port.json", Devices.Ports()),
            ("property/crosspoint/switching_mode.json", "{'Param':[{'Current':1}]}"),
            ("property/outputimage/pinp_window_display.json", "{'Param':[{'Current':0},{'Current':0}]}"),
            (name, "{'Output':{'Data':[{},{},{}],'Param_Video':[{'Current':0},{'Current':0},{'Current':1}]," +
                   "'Param_Audio':[{'Current':0},{'Current':255},{'Current':1}]},'Window':{'Data':[{'id':'WINDOW_DISPLAY_PINP1'}],'Param':[{'Current':1}]}}"));

        // The update names output 1 and source 2. Only Param_Video index 1 moves from 0 to 2, and
        // Param_Audio keeps its values.
        Update(Devices.Service(dispatcher, unit), unit, name, "id%5B%5D=CHANNEL_SELECT_OUT_1_2&value%5B%5D=");

        var output = Devices.Value(unit, name)["Output"]!;
        Assert.Equal(new[] { 0, 2, 1 }, output["Param_Video"]!.Select(s => (int)s["Current"]!));
        Assert.Equal(new[] { 0, 255, 1 }, output["Param_Audio"]!.Select(s => (int)s["Current"]!));
        // The posts keep a fixed order: a video switching mode post, one video selection per
        // output, then an audio switching mode post. Audio selections follow for output 0 only,
        // leaving out output 1 (audio 255) and output 2. The picture-in-picture window state comes
        // last.
        Assert.Equal(new[]
        {
            "property/crosspoint/switching_mode.json: id%5B%5D=SWITCHING_MODE_VIDEO&value%5B%5D=1",
            name + ": id%5B%5D=CHANNEL_SELECT_OUT_0_0&value%5B%5D=",
            name + ": id%5B%5D=CHANNEL_SELECT_OUT_1_2&value%5B%5D=",
            name + ": id%5B%5D=CHANNEL_SELECT_OUT_2_1&value%5B%5D=",
            "property/crosspoint/switching_mode.json: id%5B%5D=SWITCHING_MODE_AUDIO&value%5B%5D=2",
            name + ": id%5B%5D=CHANNEL_SELECT_OUT_0_0&value%5B%5D=",
            name + ": id%5B%5D=WINDOW_DISPLAY_PINP1&value%5B%5D=0",
        }, Devices.Sent(unit, name));
    }

    [Fact]
    public void MSD_V4_takes_the_image_input_mode_of_a_window_from_firmware_3_01_00()
    {
        const string name = "property/image_input_mode.json";
        var dispatcher = new Dispatcher();
        (string, string)[] properties =
        {
            ("property/outputimage/port.json", Devices.Ports("window1", "window2", "window3", "window4")),
            (name, "{'Data':[{'id':'INPUT_MODE_PERCENT'},{'id':'INPUT_MODE_DOT'}],'Param':[{'Current':0},{'Current':0},{'Current':0},{'Current':0}]}"),
        };
        // The same property list is used at two firmware versions on either side of 3.01.00.
        // Sharing it is harmless because Devices.Unit parses each JSON string again for every
        // unit.
        var older = Devices.Unit(dispatcher, "MSD-V41U", "3.00.09", properties);
        var newer = Devices.Unit(dispatcher, "MSD-V41U", "3.01.00", properties);
        var service = Devices.Service(dispatcher, older, newer);

        // port=window3 lands on Param index 2, the third of the four window ports listed for the
        // unit.
        Update(service, older, name, "id%5B%5D=INPUT_MODE_DOT&value%5B%5D=1&port=window3");
        Update(service, newer, name, "id%5B%5D=INPUT_MODE_DOT&value%5B%5D=1&port=window3");

        // The older unit keeps all zeros because firmware 3.00.09 does not take the update.
        Assert.Equal(new[] { 0, 0, 0, 0 }, Devices.Value(older, name)["Param"]!.Select(s => (int)s["Current"]!));
        Assert.Equal(new[] { 0, 0, 1, 0 }, Devices.Value(newer, name)["Param"]!.Select(s => (int)s["Current"]!));
        // Each post's id follows that window's Current value as an index into Data: 0 gives
        // INPUT_MODE_PERCENT and 1 gives INPUT_MODE_DOT, so only window3 posts the dot mode.
        Assert.Equal(new[]
        {
            name + ": id%5B%5D=INPUT_MODE_PERCENT&value%5B%5D=0&port=window1",
            name + ": id%5B%5D=INPUT_MODE_PERCENT&value%5B%5D=0&port=window2",
            name + ": id%5B%5D=INPUT_MODE_DOT&value%5B%5D=1&port=window3",
            name + ": id%5B%5D=INPUT_MODE_PERCENT&value%5B%5D=0&port=window4",
        }, Devices.Sent(newer, name));
    }

    [Fact]
    public void MSD_V6_no_signal_image_of_one_connector_carries_over_to_the_other_connector_of_its_output()
    {
        const string name = "property/outputsettings/no_signal_image.json";
        var dispatcher = new Dispatcher();
        var unit = Devices.Unit(dispatcher, "MSD-V62", "1.00.02",
            (name, "{'Data':[{'id':'NO_SIGNAL_IMAGE_BLACK'},{'id':'NO_SIGNAL_IMAGE_BITMAP'}],'Param':[{'Current':0},{'Current':0},{'Current':0},{'Current':0}]}"));

        // Setting out1b (index 1) also sets out1a (index 0), the other connector of output 1.
        // out2a and out2b stay at 0.
        Update(Devices.Service(dispatcher, unit), unit, name, "id%5B%5D=NO_SIGNAL_IMAGE_BITMAP&value%5B%5D=1&port=out1b");

        Assert.Equal(new[] { 1, 1, 0, 0 }, Devices.Value(unit, name)["Param"]!.Select(s => (int)s["Current"]!));
        // All four connectors are posted, each with the Data id its Current value picks, so the
        // copied value on out1a goes out as well.
        Assert.Equal(new[]
        {
            name + ": id%5B%5D=NO_SIGNAL_IMAGE_BITMAP&value%5B%5D=1&port=out1a",
            name + ": id%5B%5D=NO_SIGNAL_IMAGE_BITMAP&value%5B%5D=1&port=out1b",
            name + ": id%5B%5D=NO_SIGNAL_IMAGE_BLACK&value%5B%5D=0&port=out2a",
            name + ": id%5B%5D=NO_SIGNAL_IMAGE_BLACK&value%5B%5D=0&port=out2b",
        }, Devices.Sent(unit, name));
    }

    [Fact]
    public void ICP_V4_port_settings_are_taken_and_posted_for_each_of_their_ports()
    {
        // Three port-based properties are checked together. Standby mode is keyed by the two cross
        // point ports, while no-signal output is keyed by the four output settings ports.
        const string standby = "property/crosspoint/standby_mode.json";
        const string noSignal = "property/outputsettings/no_signal_output.json";
        const string autoDisconnect = "property/lansettings/auto_disconnect.json";
        var dispatcher = new Dispatcher();
        var unit = Devices.Unit(dispatcher, "ICP-V41U", "1.00",
            ("property/crosspoint/port.json", Devices.Ports("out1", "out2")),
            ("property/outputsettings/port.json", Devices.Ports("out1a", "out1b", "out2a", "out2b")),
            (standby, "{'Data':[{'id':'STANDBY_MODE'}],'Param':[{'Current':0},{'Current':0}]}"),
            (noSignal, "{'OffOn':{'Data':[{'id':'NO_SIGNAL_OUTPUT_OFFON'}],'Param':[{'Current':0},{'Current':0},{'Current':0},{'Current':0}]}," +
                       "'Count':{'Data':{'id':'NO_SIGNAL_OUTPUT_COUNT'},'Param':[{'Current':0},{'Current':0},{'Current':0},{'Current':0}]}}"),
            (autoDisconnect, "{'Host':{'Data':[{'id':'AUTO_DISCONNECT_HOST1'}]},'AutoDisconnectParam':{'Data':[{'id':'AUTO_DISCONNECT'}],'Param':[{'Current':0}]}," +
                             "'DisconnectTime':{'Data':{'id':'AUTO_DISCONNECT_TIME'},'Param':[{'Current':0}]}}"));
        var service = Devices.Service(dispatcher, unit);

        Update(service, unit, standby, "id%5B%5D=STANDBY_MODE&value%5B%5D=1&port=out2");
        // The three ids pair with the three values in order, so AUTO_DISCONNECT gets 1, which the
        // next assertions read back.
        Update(service, unit, autoDisconnect, "id%5B%5D=AUTO_DISCONNECT_HOST1&id%5B%5D=AUTO_DISCONNECT&id%5B%5D=AUTO_DISCONNECT_TIME&value%5B%5D=0&value%5B%5D=1&value%5B%5D=30");

        Assert.Equal(new[] { 0, 1 }, Devices.Value(unit, standby)["Param"]!.Select(s => (int)s["Current"]!));
        Assert.Equal(1, (int)Devices.Value(unit, autoDisconnect)["AutoDisconnectParam"]!["Param"]![0]!["Current"]!);
        // Only the text after the last '=' of each post, the port, is compared. The no-signal
        // posts cover out1a, out2a and out2b and leave out out1b.
        Assert.Equal(new[] { "out1a", "out2a", "out2b" }, Devices.Sent(unit, noSignal).Select(s => s.Substring(s.LastIndexOf('=') + 1)));
    }
}
