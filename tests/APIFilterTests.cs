/*
 * Checks that the property API filters made for two models flag an auto-B resolution request as
 * incompatible only while the device firmware is below a per-model boundary. The request must also
 * be for the right port. A fixed output port list and a helper that builds a device with a given
 * firmware feed each case.
 */
using AlvaRix.Domain;
using BRIVIRIO.Product;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

public class APIFilterTests
{
    [Fact]
    public void MSD_series_mark_an_auto_B_resolution_of_an_SDVoE_output_incompatible_below_their_reference_firmware()
    {
        var factory = Devices.Get<BRIVIRIOPropertyAPIFiltersFactory>();
        // The output port list holds four ports with patterns 1, 2, 1, 1. The line at 186 shows
        // the port named in the data changes the result.
        var ports = new Dictionary<string, object>
        {
            ["property/outputsettings/port.json"] = JObject.Parse("{'PortType':[{'Port':[{'pattern':1},{'pattern':2},{'pattern':1},{'pattern':1}]}]}"),
        };
        ConnectionDestinationInfoDto Device(string firmware) => new(new LoginInformation("admin", ""), "", new VersionInformation("MSD", firmware), ports);
        const string name = "property/outputimage/resolution.json", data = "id%5B%5D=RESOLUTION_AUTO_B&value%5B%5D=1&port=out1";
        var v4 = factory.Create("MSD-V41U");
        var v6 = factory.Create("MSD-V62");

        // Validate is true while the firmware is below the model's boundary. For v4, 3.01.03 is
        // flagged and 3.01.04 is not. For v6 the boundary is 2.00.01.
        Assert.True(v4.Validate(Device("3.01.03"), name, data));
        Assert.False(v4.Validate(Device("3.01.04"), name, data));
        Assert.True(v6.Validate(Device("2.00.00"), name, data));
        Assert.False(v6.Validate(Device("2.00.01"), name, data));
        var result = v6.Filter(Device("2.00.00"), name, data);
        // A flagged request keeps its data string unchanged; Filter only marks its type.
        Assert.Equal((BRIVIRIOPropertyAPIFilterResultType.InCompatible, data), (result.Type, result.DataString));

        // Neither out2 nor the AUTO_A item is flagged, even at the older firmware.
        Assert.False(v6.Validate(Device("2.00.00"), name, data.Replace("out1", "out2")));
        Assert.False(v6.Validate(Device("2.00.00"), name, data.Replace("AUTO_B", "AUTO_A")));
    }
}
