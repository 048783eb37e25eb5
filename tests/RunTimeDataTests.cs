using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>The readers of the run-time data the server ships with, as the server's start reads it next to its exe.</summary>
public class RunTimeDataTests
{
    [Fact]
    public void The_readers_give_the_default_device_its_keys_fetch_targets_options_and_firmware()
    {
        var keys = new ProductAndKeysReader().Read().Keys[0];
        // The fetch target read from the first key selects the table of property names.
        var targets = new FetchTargetReader().Read((string)keys.FetchTarget);

        Assert.Equal(("ICP-V41U", "ICP-V4"), ((string)keys.Product, (string)keys.FetchTarget));
        Assert.Equal("property/outputimage/resolution.json", targets.PropertyTable["Resolution"]);
        // ICP-V41U has no option slots.
        Assert.True(new OptionConnectorKeyGroupFactory(new OptionConnectorsReader().Read()).Create("ICP-V41U").IsNothing);
        Assert.Equal(new[] { "1.00" }, new FirmwareListReader().Read().GetVersions("ICP-V41U"));
    }
}
