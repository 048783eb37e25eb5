/*
 * Checks that the option validator built for a model fetches a device's live port tables over HTTP
 * and compares them with the option boards recorded in a settings unit. The local web server
 * answers from a dictionary keyed by URL path, so rewriting its entries between Validate calls
 * makes the device match or differ.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

public class OptionServiceTests
{
    /// <summary>
    /// Builds a port.json body with one Port object per argument carrying that pattern; for
    /// example, Patterns(0, 2) gives two ports with patterns 0 and 2.
    /// </summary>
    private static string Patterns(params int[] patterns) =>
        new JObject { ["PortType"] = new JArray(new JObject { ["Port"] = new JArray(patterns.Select(s => new JObject { ["pattern"] = s })) }) }.ToString();

    [Fact]
    public void MSD_V6_settings_fit_a_device_only_with_the_same_option_boards_at_in6_and_out1()
    {
        var device = new Dictionary<string, string>
        {
            ["/property/inputsettings/port.json"] = Patterns(0, 0, 0, 0, 0, 2),
            ["/property/outputsettings/port.json"] = Patterns(0, 1, 0, 1),
        };
        var server = DeviceHttpClientTests.StartWebServer((request, _) => device[request.Url.AbsolutePath], out var host);
        var settings = Devices.Unit(new Dispatcher(), "MSD-V62", "1.00.02",
            ("property/inputsettings/port.json", Patterns(0, 0, 0, 0, 0, 2)), ("property/outputsettings/port.json", Patterns(0, 1, 0, 1)));
        var options = Devices.Get<OptionServiceFactory>();
        try
        {
            // A model with no option service yields null rather than a service.
            Assert.Null(options.CreateService("ICP-V41U"));
            var validater = options.CreateService("MSD-V62").CreateOptionValidater(new DeviceHttpClient { TargetHostName = host }.Get);
            Assert.True(validater.Validate(settings));

            // Changing only the sixth input pattern from 2 to 1 is enough to fail validation.
            device["/property/inputsettings/port.json"] = Patterns(0, 0, 0, 0, 0, 1);
            Assert.False(validater.Validate(settings));

            device["/property/inputsettings/port.json"] = Patterns(0, 0, 0, 0, 0, 2);
            device["/property/outputsettings/port.json"] = Patterns(0, 2, 0, 1);
            Assert.False(validater.Validate(settings));
        }
        finally { server.Stop(); }
    }
}
