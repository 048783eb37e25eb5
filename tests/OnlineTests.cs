using System.Net;
using System.Net.Http;
using AlvaRix.Infrastructure;
using Newtonsoft.Json.Linq;
using SwitcherStandIn;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>The server's online jobs against the switcher stand-in on 127.0.0.1 (TCP 1100, HTTP 80).</summary>
public class OnlineTests : IClassFixture<RunningServer>
{
    private const string ApplicationMode = "property/webappsettings/application_mode.json";
    private const string Resolution = "property/outputimage/resolution.json";
    private readonly RunningServer server;

    public OnlineTests(RunningServer server)
    {
        this.server = server;
        server.SetValue("property/about/about.json", "id%5B%5D=WEB_APP_IPADDRESS_1&id%5B%5D=WEB_APP_IPADDRESS_2&id%5B%5D=WEB_APP_IPADDRESS_3" +
            "&id%5B%5D=WEB_APP_IPADDRESS_4&value%5B%5D=127&value%5B%5D=0&value%5B%5D=0&value%5B%5D=1");
    }

    private static Switcher StartSwitcher(string user = null, string password = null)
    {
        var switcher = new Switcher("ICP-V41U", "1.00", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot/BrowserPages/ICP-V4/wwwroot/html/brivirio_js/model_data"),
            user, password, 1100, 80);
        switcher.Start();
        return switcher;
    }

    private int Current(string property) => (int)JObject.Parse(server.Get($"/GetValue/{property}?id=0001"))["Param"][0]["Current"];

    private HttpStatusCode Post(string action) => server.Client.PostAsync($"/URLEncodedAPI/{action}?id=0001",
        new FormUrlEncodedContent(new Dictionary<string, string> { ["dataString"] = "" })).Result.StatusCode;

    [Fact]
    public void Going_online_without_a_device_fails_and_stays_offline()
    {
        var answer = server.Client.PostAsync($"/SetValue/{ApplicationMode}?id=0001",
            new FormUrlEncodedContent(new Dictionary<string, string> { ["dataString"] = "id%5B%5D=APPLICATION_MODE&value%5B%5D=1" })).Result;

        // With no Switcher listening, going online makes SetValue answer 500, and application mode
        // stays at 0.
        Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
        Assert.Equal(0, Current(ApplicationMode));
    }

    [Fact]
    public void Online_a_set_value_reaches_the_device_and_reading_brings_its_values_in()
    {
        var switcher = StartSwitcher();
        try
        {
            server.SetValue(ApplicationMode, "id%5B%5D=APPLICATION_MODE&value%5B%5D=1");
            Assert.Equal(1, Current(ApplicationMode));
            // Going online first sends the same two commands the validater uses, the power query
            // before the model query.
            Assert.Equal(new[] { "@GDS", "@GIV" }, switcher.Commands.Take(2));

            server.SetValue(Resolution, "id%5B%5D=RESOLUTION_XGA&value%5B%5D=1&port=out1");
            var post = switcher.Posts.Last();
            Assert.Equal((Resolution, "id%5B%5D=RESOLUTION_XGA&value%5B%5D=1&port=out1"), (post.Property, post.Body));

            // Handle changes the resolution on the Switcher directly, as if set at the device, so
            // ReadFromDevice has a change to bring in. The stored Current becomes 3.
            switcher.Handle("POST", "/" + Resolution, System.Text.Encoding.UTF8.GetBytes("id%5B%5D=RESOLUTION_1080p60Hz&value%5B%5D=1&port=out1"));
            Assert.Equal(HttpStatusCode.OK, Post("ReadFromDevice"));
            Assert.Equal(3, Current(Resolution));
        }
        finally
        {
            server.SetValue(ApplicationMode, "id%5B%5D=APPLICATION_MODE&value%5B%5D=0");
            switcher.Stop();
        }
    }
    [Fact]
    public void Writing_sends_the_settings_and_bitmaps_set_offline_and_the_LAN_settings_after_them()
    {
        var switcher = StartSwitcher();
        try
        {
            server.SetValue(Resolution, "id%5B%5D=RESOLUTION_XGA&value%5B%5D=1&port=out1");
            server.RegisterBitmap(2);
            server.SetValue(ApplicationMode, "id%5B%5D=APPLICATION_MODE&value%5B%5D=1");

            Assert.Equal(HttpStatusCode.OK, Post("WriteToDevice"));
            // Bitmap 2 is registered while offline and is the only bitmap the write sends.
            Assert.Equal(new[] { 2 }, switcher.Bitmaps.Keys);

            // The Switcher now holds Current 2 for the resolution set offline.
            Assert.Equal(2, (int)JObject.Parse(switcher.GetProperty(Resolution))["Param"][0]["Current"]);
            var properties = switcher.Posts.Select(s => s.Property).ToList();
            var lan = properties.IndexOf("property/lansettings/gateway.json");
            // The three LAN settings are posted together after the resolution, in the order
            // gateway, IP address, then subnet mask.
            Assert.True(lan > properties.IndexOf(Resolution));
            Assert.Equal(new[] { "property/lansettings/gateway.json", "property/lansettings/ip_address.json", "property/lansettings/subnet_mask.json" },
                properties.Skip(lan).Take(3));
        }
        finally
        {
            server.SetValue(ApplicationMode, "id%5B%5D=APPLICATION_MODE&value%5B%5D=0");
            switcher.Stop();
        }
    }
    [Fact]
    public void A_device_that_wants_a_login_gives_its_session_only_for_the_right_password()
    {
        var switcher = StartSwitcher("admin", "secret");
        try
        {
            var client = new DeviceHttpClient { TargetHostName = "127.0.0.1" };

            // A wrong password gives an empty session, and the right one gives the Switcher's own
            // session id.
            Assert.Equal("", new LoginRunner(client).Login("admin", "wrong"));
            var session = new LoginRunner(client).Login("admin", "secret");
            Assert.NotEmpty(session);
            Assert.Equal(switcher.SessionId, session);
        }
        finally { switcher.Stop(); }
    }
}
