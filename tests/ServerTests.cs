/*
 * Runs the server executable as a child process and tests it over HTTP. RunningServer gives it a
 * settings folder, waits for the line announcing its address and uses that address as the client
 * base. As a class fixture, one server is shared by all ServerTests tests, so values stored or
 * bitmaps registered by one test remain for the rest. Tests post form-encoded id[] and value[]
 * lists, which are paired by position, and read results back through GetValue, GetDefaultValue and
 * the page routes.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>The server as a user starts it (its own settings folder), offline with its default device 0001.</summary>
public sealed class RunningServer : IDisposable
{
    private readonly Process process;
    public HttpClient Client { get; } = new HttpClient();

    /// <summary>
    /// A fresh folder under the temp path keeps saved user settings from earlier runs out of the
    /// fixture.
    /// </summary>
    public RunningServer() : this(Path.Combine(Path.GetTempPath(), "alvarix-" + Guid.NewGuid().ToString("N"))) { }

    internal RunningServer(string settingsFolder)
    {
        var info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlvaRix.Server.exe"))
            { UseShellExecute = false, RedirectStandardOutput = true };
        // The server's saved settings land under this folder, and the restart test finds
        // user.config there.
        info.EnvironmentVariables["XDG_DATA_HOME"] = settingsFolder;
        process = Process.Start(info);
        string line;
        // If the process ends before the announcement appears, line is null and the Substring
        // below throws.
        while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("AlvaRix server on ")) { }
        Client.BaseAddress = new Uri(line.Substring("AlvaRix server on ".Length));
        // Draining stdout in the background keeps the child from blocking on a full output pipe.
        Task.Run(() => process.StandardOutput.ReadToEnd());
    }

    public string Get(string path) => Client.GetStringAsync(path).Result;

    /// <summary>
    /// Returns the response body whatever the status code; GetStringAsync in Get would throw on a
    /// failure status instead.
    /// </summary>
    public string SetValue(string property, string dataString) => Client.PostAsync($"/SetValue/{property}?id=0001",
        new FormUrlEncodedContent(new Dictionary<string, string> { ["dataString"] = dataString })).Result.Content.ReadAsStringAsync().Result;

    /// <summary>A converted bitmap as the page posts it: its part header, then a 2x2 bitmap in the switcher's format.</summary>
    public static readonly byte[] Bitmap = Encoding.ASCII.GetBytes("--B\r\nContent-Type: image/bmp\r\n\r\n")
        .Concat(new byte[] { 0, 0, 0, 22, 10, 1, 0, 2, 0, 2 }).Concat(Enumerable.Range(0, 12).Select(s => (byte)s)).ToArray();

    public HttpStatusCode RegisterBitmap(int number)
    {
        var content = new ByteArrayContent(Bitmap);
        // The body goes out raw with a form content type, not as multipart, although its first
        // bytes carry a part header.
        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
        var request = new HttpRequestMessage(HttpMethod.Post, $"/converted{number}.bmp/?id=0001") { Content = content };
        request.Headers.Add("Accept", "*/*"); // the server hands a browser's headers on to the device
        request.Headers.Add("User-Agent", "Mozilla/5.0");
        return Client.SendAsync(request).Result.StatusCode;
    }

    public void Dispose() => process.Kill();
}

public class ServerTests : IClassFixture<RunningServer>
{
    private readonly RunningServer server;

    public ServerTests(RunningServer server) => this.server = server;

    [Fact]
    public void GetApplicationAbout_names_the_application()
    {
        Assert.Equal("AlvaRix", (string)JObject.Parse(server.Get("/APIPayload2/GetApplicationAbout"))["Name"]);
    }

    [Fact]
    public void A_value_set_offline_comes_back_from_GetValue_while_GetDefaultValue_keeps_the_model_data()
    {
        // The answer and a later GetValue both report Current 2, while GetDefaultValue still
        // reports the model's 3, so an offline set changes only the current value.
        var answer = JObject.Parse(server.SetValue("property/outputimage/resolution.json", "id%5B%5D=RESOLUTION_XGA&value%5B%5D=1&port=out1"));

        Assert.Equal(2, (int)answer["Param"][0]["Current"]);
        Assert.Equal(2, (int)JObject.Parse(server.Get("/GetValue/property/outputimage/resolution.json?id=0001"))["Param"][0]["Current"]);
        Assert.Equal(3, (int)JObject.Parse(server.Get("/APIPayload2/GetDefaultValue/property/outputimage/resolution.json?id=0001"))["Param"][0]["Current"]);
    }

    [Fact]
    public void The_about_property_sets_the_device_address()
    {
        server.SetValue("property/about/about.json", "id%5B%5D=WEB_APP_IPADDRESS_1&id%5B%5D=WEB_APP_IPADDRESS_2&id%5B%5D=WEB_APP_IPADDRESS_3&id%5B%5D=WEB_APP_IPADDRESS_4" +
            "&id%5B%5D=WEB_APP_PORT_NUMBER&value%5B%5D=127&value%5B%5D=0&value%5B%5D=0&value%5B%5D=1&value%5B%5D=8080");

        var about = JObject.Parse(server.Get("/GetValue/property/about/about.json?id=0001"));
        Assert.Equal("127.0.0.1", (string)about["IPAddress"]);
        Assert.Equal(8080, (int)about["Port"]);
    }

    [Fact]
    public void Designer_settings_are_kept_only_within_their_limits()
    {
        // Only the attached width and horizontal division count vary; the border colour and
        // vertical count stay at #00FF00 and 3.
        string Settings(int width, int horizontal) => "id%5B%5D=DESIGNER_SETTINGS_BORDER_COLOR&id%5B%5D=DESIGNER_SETTINGS_ATATTCH_WIDTH&id%5B%5D=DESIGNER_SETTINGS_DIVISION_NUMBER_H" +
            $"&id%5B%5D=DESIGNER_SETTINGS_DIVISION_NUMBER_V&value%5B%5D=#00FF00&value%5B%5D={width}&value%5B%5D={horizontal}&value%5B%5D=3";
        const string property = "property/videoareadesignersettings/settings.json";

        server.SetValue(property, Settings(15, 10));
        // The values 15 and 10 were accepted first, so width 16 shows up as 15 kept, and a
        // horizontal count of 11 shows up as 10 kept.
        var refusedWidth = JObject.Parse(server.SetValue(property, Settings(16, 4)));
        var refusedDivision = JObject.Parse(server.SetValue(property, Settings(5, 11)));

        Assert.Equal(15, (int)refusedWidth["AttachedLineWidth"]);
        Assert.Equal(10, (int)refusedDivision["HorizontalBorderLineCount"]);
        Assert.Equal(3, (int)refusedDivision["VerticalBorderLineCount"]);
    }

    [Fact]
    public void A_registered_bitmap_is_given_back_and_a_new_divide_memory_clears_the_bitmaps()
    {
        Assert.Equal(HttpStatusCode.OK, server.RegisterBitmap(2));
        // The stored bitmap comes back as the whole posted body, part header included, compared as
        // text.
        Assert.Equal(Encoding.UTF8.GetString(RunningServer.Bitmap), server.Get("/converted2.bmp/?id=0001"));
        Assert.True((bool)JObject.Parse(server.Get("/GetValue/property/bitmap/save_info.json?id=0001"))["Data"][2]["Active"]);

        // Setting the divide memory answers Current 2, clears the Active mark set by the
        // registration and reports DivideNum 4.
        var divided = JObject.Parse(server.SetValue("property/bitmap/divide_memory.json", "id%5B%5D=DIVIDE_MEMORY_4&id%5B%5D=DIVIDE_MEMORY_SET&value%5B%5D=2&value%5B%5D=1&port=out1"));

        Assert.Equal(2, (int)divided["Param"]["Current"]);
        Assert.False((bool)JObject.Parse(server.Get("/GetValue/property/bitmap/save_info.json?id=0001"))["Data"][2]["Active"]);
        Assert.Equal(4, (int)JObject.Parse(server.Get("/GetValue/property/bitmap/bitmap_area.json?id=0001"))["DivideNum"]["Current"]);
    }

    [Fact]
    public void Index_opens_the_page_of_the_device_and_Loopback_answers()
    {
        // Auto-redirect is off so the redirect status and its Location header can be checked
        // instead of followed.
        var noRedirect = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = server.Client.BaseAddress };
        var index = noRedirect.GetAsync("/APIPayload2/Index?id=0001").Result;

        Assert.Equal(HttpStatusCode.Redirect, index.StatusCode);
        Assert.Equal("/html/?id=0001", index.Headers.Location.ToString());
        Assert.Contains("<title>AlvaRix</title>", server.Get("/html/?id=0001"));
        Assert.Equal(HttpStatusCode.OK, server.Client.PostAsync("/URLEncodedAPI/Loopback",
            new FormUrlEncodedContent(new Dictionary<string, string> { ["dataString"] = "" })).Result.StatusCode);
    }
    [Fact]
    public void The_port_chosen_in_the_form_is_kept_after_a_restart()
    {
        // Both servers in this test share one folder, so the second reads the user.config the
        // first wrote.
        var settingsFolder = Path.Combine(Path.GetTempPath(), "alvarix-" + Guid.NewGuid().ToString("N"));
        int port;
        using (var first = new RunningServer(settingsFolder))
        {
            // Adding 21 to the first server's port gives a different port to write into the
            // settings.
            port = first.Client.BaseAddress.Port + 21;
        }
        // The form's port box stores the port in the user settings.
        var settings = Directory.GetFiles(settingsFolder, "user.config", SearchOption.AllDirectories).Single();
        // The captured group keeps the XML before the number, and only the digits of the
        // LocalhostServerPort value are replaced.
        File.WriteAllText(settings, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(settings),
            @"(""LocalhostServerPort"" serializeAs=""String"">\s*<value>)\d+", "${1}" + port));

        using var second = new RunningServer(settingsFolder);
        Assert.Equal(port, second.Client.BaseAddress.Port);
        Assert.Equal("AlvaRix", (string)JObject.Parse(second.Get("/APIPayload2/GetApplicationAbout"))["Name"]);
        // A port that another program listens on is passed over.
        var other = new TcpListener(IPAddress.Loopback, 0);
        other.Start();
        // A search that starts at a port another listener holds returns a different port.
        try { Assert.NotEqual(CommunicationTests.PortOf(other), new AlvaRix.Server.UnUsedPortSearcher().Search(CommunicationTests.PortOf(other))); }
        finally { other.Stop(); }
    }

    [Fact]
    public void Open_in_browser_restarts_the_server_and_opens_the_page_of_the_device_in_the_system_browser()
    {
        var page = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
        Environment.SetEnvironmentVariable("BROWSER", $"curl -sL -o {page} %s"); // the browser that xdg-open starts
        var restarts = 0;
        var userSettings = new UserSettingsService(new UserSettingsRepository(
            new UserSettings("1", server.Client.BaseAddress.Port, "", "ICP-V41U"), new ApplicationServiceTests.UserSettingsFile()));

        // The restart callback only counts its calls, and exactly one is expected for this open.
        new DeviceSettingsBrowserService(userSettings, () => restarts++, () => { }).OpenBrowser("0001", "ICP-V41U", true);

        // Polls up to 100 times at 100 ms, about ten seconds, until the fetched page is complete.
        for (var i = 0; i < 100 && !(File.Exists(page) && File.ReadAllText(page).Contains("</html>")); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Equal(1, restarts);
        Assert.Contains("<title>AlvaRix</title>", File.ReadAllText(page));
    }

    [Fact]
    public void Cross_point_preset_and_pattern_memories_are_stored_and_recalled()
    {
        const string channels = "property/crosspoint/channel_select.json";
        int Out1() => (int)JObject.Parse(server.Get($"/GetValue/{channels}?id=0001"))["Output"]["Param_Video"][0]["Current"];
        // Routes an input to output 1; for example, Select(2) sends CHANNEL_SELECT_OUT0_2 with
        // value 1.
        void Select(int input) => server.SetValue(channels, $"id%5B%5D=CHANNEL_SELECT_OUT0_{input}&value%5B%5D=1");
        // Each tuple holds a store property, the form text that follows its first id[]=, a recall
        // property and its form text; all of them use memory 8.
        var memories = new[]
        {
            ("store_cross_point", "STORE_CROSS_POINT_No_8&id%5B%5D=NAME&value%5B%5D=1&value%5B%5D=48414C4C", "recall_cross_point", "RECALL_CROSS_POINT_No_8&value%5B%5D=1"),
            ("store_preset_settings", "STORE_PRESET_SETTINGS_No_8&id%5B%5D=NAME&value%5B%5D=1&value%5B%5D=5354414745",
                "recall_preset_settings", "RECALL_PRESET_SETTINGS_No_8&id%5B%5D=RECALL_PRESET_SETTINGS_CP_NON&value%5B%5D=1&value%5B%5D=1"),
            ("store_pinp_pattern", "STORE_PINP_PATTERN_OUT1&id%5B%5D=STORE_PINP_PATTERN_No_8&id%5B%5D=NAME&value%5B%5D=1&value%5B%5D=1&value%5B%5D=50",
                "recall_pinp_pattern", "RECALL_PINP_PATTERN_OUT1&id%5B%5D=RECALL_PINP_PATTERN_NO_8&id%5B%5D=RECALL_PATTERN_SETTINGS_CP_NON&value%5B%5D=1&value%5B%5D=1&value%5B%5D=1"),
        };
        foreach (var (store, stored, recall, recalled) in memories)
        {
            // Input 2 is selected before storing and input 4 after, so reading 2 after the recall
            // shows that the memory restored the route.
            Select(2);
            server.SetValue($"property/userpreset/{store}.json", "id%5B%5D=" + stored);
            Select(4);
            server.SetValue($"property/userpreset/{recall}.json", "id%5B%5D=" + recalled);
            Assert.Equal(2, Out1());
        }
        // The name stored with the cross point memory comes back at Param index 7, which is memory
        // 8.
        Assert.Equal("HALL", (string)JObject.Parse(server.Get("/GetValue/property/userpreset/recall_cross_point.json?id=0001"))["Param"][7]["Current"]);
    }
}
