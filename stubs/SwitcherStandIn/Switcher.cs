// Stand-in for the BRIVIRIO video switcher (hardware this project cannot have), written from what the project's
// code sends to it and reads from it: LANConnection and the memory writers/validaters (TCP line commands),
// DeviceHttpClient, BRIVIRIOHttpClient, DeviceDataLoader, LoginRunner and LoginStatusValidater (HTTP).
// It holds the properties of one model and firmware version, read from the model data, and answers from them.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SwitcherStandIn;

/// <summary>A POST to a property, as received: the property name ("property/group/name.json") and the body.</summary>
public sealed class ReceivedPost(string property, string body, bool applied)
{
    public string Property { get; } = property;
    public string Body { get; } = body;
    /// <summary>Whether an id of the post matched the property's JSON and changed it.</summary>
    public bool Applied { get; } = applied;
    public override string ToString() => Property + " " + Body;
}

/// <summary>An HTTP answer: status, content type and body.</summary>
public sealed class HttpAnswer(int status, string contentType, byte[] body)
{
    public int Status { get; } = status;
    public string ContentType { get; } = contentType;
    public byte[] Body { get; } = body;

    public static HttpAnswer Text(string text, string contentType = "text/plain; charset=utf-8") =>
        new(200, contentType, Encoding.UTF8.GetBytes(text));
    public static readonly HttpAnswer Ok = new(200, "text/plain", []);
    public static readonly HttpAnswer NotFound = new(404, "text/plain", Encoding.ASCII.GetBytes("Not Found"));
}

/// <summary>The switcher: its state, the TCP commands, the HTTP routes, and Start/Stop of its two listeners.</summary>
public sealed class Switcher
{
    const string Error = "@ERR,1";
    const string PresetNeverStored = "@ERR,3";

    readonly object gate = new();
    readonly Dictionary<string, JToken> properties = new(StringComparer.Ordinal);
    readonly List<string> commands = [];
    readonly List<ReceivedPost> posts = [];
    readonly Dictionary<string, Dictionary<int, string[]>> memories = new()
    {
        ["@SCM"] = [], ["@SPM"] = [], ["@SWM"] = [],
    };
    readonly Dictionary<int, byte[]> bitmaps = [];
    readonly string? password;
    TcpService? tcp, http;

    /// <param name="modelDataDirectory">Holds model/version/property/**/*.json, each encrypted as IDKAESCryption reads it.</param>
    /// <param name="tcpPort">1100 as the project's code expects; 0 picks a free port (see <see cref="TcpPort"/>).</param>
    /// <param name="httpPort">80 as the project's code expects; 0 picks a free port (see <see cref="HttpPort"/>).</param>
    public Switcher(string model, string version, string modelDataDirectory,
        string? user = null, string? password = null, int tcpPort = 1100, int httpPort = 80)
    {
        Model = model;
        Version = version;
        User = user;
        this.password = password;
        TcpPort = tcpPort;
        HttpPort = httpPort;
        LoadProperties(Path.Combine(modelDataDirectory, model, version, "property"));
    }

    public string Model { get; }
    public string Version { get; }
    /// <summary>The user whose login is accepted; null when the switcher asks for no login.</summary>
    public string? User { get; }
    public int TcpPort { get; private set; }
    public int HttpPort { get; private set; }
    /// <summary>The session id given by the last successful login, if any.</summary>
    public string? SessionId { get; private set; }

    public void Start()
    {
        tcp = new TcpService(TcpPort, client => TcpService.ServeLines(client, Answer));
        TcpPort = tcp.Start();
        http = new TcpService(HttpPort, client => TcpService.ServeHttp(client, Handle));
        HttpPort = http.Start();
    }

    public void Stop()
    {
        tcp?.Stop();
        http?.Stop();
    }

    // ---- what it holds and received, for tests ----

    public IReadOnlyList<string> Commands { get { lock (gate) return commands.ToArray(); } }
    public IReadOnlyList<ReceivedPost> Posts { get { lock (gate) return posts.ToArray(); } }
    /// <summary>Bodies posted to /converted&lt;N&gt;.bmp, by N.</summary>
    public IReadOnlyDictionary<int, byte[]> Bitmaps { get { lock (gate) return new Dictionary<int, byte[]>(bitmaps); } }
    public IReadOnlyList<string> PropertyNames { get { lock (gate) return properties.Keys.OrderBy(k => k).ToArray(); } }

    /// <summary>The property's current JSON text, or null for an unknown property.</summary>
    public string? GetProperty(string name)
    {
        lock (gate) return properties.TryGetValue(name, out var json) ? json.ToString(Formatting.None) : null;
    }

    void LoadProperties(string propertyDirectory)
    {
        if (!Directory.Exists(propertyDirectory))
        {
            throw new DirectoryNotFoundException("No model data at " + propertyDirectory);
        }
        foreach (var file in Directory.GetFiles(propertyDirectory, "*.json", SearchOption.AllDirectories))
        {
            var name = "property/" + file.Substring(propertyDirectory.Length).Replace('\\', '/').TrimStart('/');
            try
            {
                properties[name] = JToken.Parse(IDKAESCryption.Decrypt(File.ReadAllText(file).Trim()));
            }
            catch (Exception ex)
            {
                throw new InvalidDataException($"Cannot read {file}: {ex.Message}", ex);
            }
        }
    }

    // ---- TCP: one command line in, one answer line out ----

    /// <summary>Answers one command line (without its CR LF), as the switcher does on TCP port 1100.</summary>
    public string Answer(string line)
    {
        var parts = line.Trim().Split(',');
        var command = parts[0];
        var hasNumber = parts.Length >= 2 && int.TryParse(parts[1], out _);
        var number = hasNumber ? int.Parse(parts[1]) : 0;
        lock (gate)
        {
            commands.Add(line);
            switch (command)
            {
                case "@GDS" when parts.Length == 1:
                    return "@GDS,1";
                case "@GIV" when parts.Length == 1:
                    return $"@GIV,{Model},{Version}";
                case "@RPM" when hasNumber && parts.Length == 2:
                    return memories["@SPM"].TryGetValue(number, out var preset)
                        ? string.Join(",", new[] { "@RPM", number.ToString() }.Concat(preset))
                        : PresetNeverStored;
                case "@SCM" or "@SPM" or "@SWM" when hasNumber:
                    memories[command][number] = parts.Skip(2).ToArray();
                    return $"{command},{number}";
                default:
                    return Error;
            }
        }
    }

    // ---- HTTP ----

    /// <summary>Answers one HTTP request, as the switcher does on port 80.</summary>
    public HttpAnswer Handle(string method, string target, byte[] body)
    {
        var path = Uri.UnescapeDataString(target.Split('?')[0]).TrimStart('/');
        Console.WriteLine($"{method} /{path} {(path.EndsWith(".bmp") ? body.Length + " bytes" : Encoding.UTF8.GetString(body))}");
        if (method == "GET" && path == "main.html")
        {
            return HttpAnswer.Text(MainPage(), "text/html; charset=utf-8");
        }
        if (method == "GET")
        {
            var json = GetProperty(path);
            return json == null ? HttpAnswer.NotFound : HttpAnswer.Text(json, "application/json; charset=utf-8");
        }
        if (method != "POST")
        {
            return HttpAnswer.NotFound;
        }
        if (path == "property/login_info.json")
        {
            return HttpAnswer.Text(Login(Encoding.UTF8.GetString(body)));
        }
        var bitmap = Regex.Match(path, @"^converted([0-9]+)\.bmp$");
        if (bitmap.Success)
        {
            lock (gate) bitmaps[int.Parse(bitmap.Groups[1].Value)] = body;
            return HttpAnswer.Ok;
        }
        if (path.StartsWith("property/") && path.EndsWith(".json"))
        {
            var text = Encoding.UTF8.GetString(body);
            lock (gate) posts.Add(new ReceivedPost(path, text, Apply(path, text)));
            return HttpAnswer.Ok;
        }
        return HttpAnswer.NotFound;
    }

    string MainPage()
    {
        var head = $"<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{Model}</title>\n";
        if (User == null)
        {
            return head + $"</head><body><h1>{Model}</h1><p>Version {Version}</p></body></html>\n";
        }
        return head
            + "<script>function Try_login() { document.getElementById('login').submit(); }</script>\n"
            + "</head><body><form id=\"login\" method=\"post\" action=\"property/login_info.json\">\n"
            + "<input name=\"user_id\"> <input name=\"password\" type=\"password\">\n"
            + "<button type=\"button\" onclick=\"Try_login()\">Login</button></form></body></html>\n";
    }

    /// <summary>time=..&amp;user_id=..&amp;password=&lt;hex of each character&gt;, as LoginRunner posts it.</summary>
    string Login(string body)
    {
        var form = new Dictionary<string, string>();
        foreach (var pair in body.Split('&').Select(p => p.Split(['='], 2)).Where(p => p.Length == 2))
        {
            form[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1]);
        }
        var matches = User != null && password != null
            && form.TryGetValue("user_id", out var user) && user == User
            && form.TryGetValue("password", out var hex)
            && string.Equals(hex, LoginHelper.FormatPassword(password), StringComparison.OrdinalIgnoreCase);
        if (!matches)
        {
            return "Login=NG";
        }
        lock (gate) SessionId = Guid.NewGuid().ToString("N");
        return "SessionID=" + SessionId;
    }

    /// <summary>
    /// Applies id%5B%5D=..&amp;value%5B%5D=..&amp;port=.. to the property's JSON where an id matches
    /// Number[i].Data.id (sets Number[i].Param[port].Current to the value) or Data[k].id (sets Param[port].Current:
    /// to k when Data lists several choices, to the value when it has one entry). Called under the lock.
    /// </summary>
    bool Apply(string name, string body)
    {
        if (!properties.TryGetValue(name, out var json) || json is not JObject root)
        {
            return false;
        }
        var data = BRIVIRIOPropertyAPIData.Create(body);
        var port = PortIndex(name, data.Port);
        var applied = false;
        for (var i = 0; i < data.Command_id.Length; i++)
        {
            var value = i < data.CurrentValue.Length ? data.CurrentValue[i] : "";
            applied |= ApplyOne(root, data.Command_id[i], value, port);
        }
        return applied;
    }

    static bool ApplyOne(JObject root, string id, string value, int port)
    {
        if (root["Number"] is JArray numbers)
        {
            foreach (var number in numbers)
            {
                if (Id(Field(number, "Data")) == id)
                {
                    return SetCurrent(Field(number, "Param"), port, value);
                }
            }
        }
        if (root["Data"] is JArray choices)
        {
            for (var k = 0; k < choices.Count; k++)
            {
                if (Id(choices[k]) == id)
                {
                    return SetCurrent(root["Param"], port, choices.Count == 1 ? value : k.ToString());
                }
            }
        }
        return false;
    }

    /// <summary>Sets Param[port].Current (or Param.Current when Param is one object), keeping a number a number.</summary>
    static bool SetCurrent(JToken? param, int port, string value)
    {
        var target = param is JArray ports ? (port < ports.Count ? ports[port] : null) : param;
        if (target is not JObject slot)
        {
            return false;
        }
        var isNumber = slot["Current"]?.Type == JTokenType.Integer;
        slot["Current"] = isNumber && long.TryParse(value, out var n) ? new JValue(n) : new JValue(value);
        return true;
    }

    /// <summary>The index k of PortType[t].Port[k].id == port in property/&lt;group&gt;/port.json, else 0.</summary>
    int PortIndex(string name, string port)
    {
        var portFile = name.Substring(0, name.LastIndexOf('/')) + "/port.json";
        if (string.IsNullOrEmpty(port) || !properties.TryGetValue(portFile, out var json)
            || Field(json, "PortType") is not JArray types)
        {
            return 0;
        }
        foreach (var type in types)
        {
            if (Field(type, "Port") is JArray list)
            {
                for (var k = 0; k < list.Count; k++)
                {
                    if (Id(list[k]) == port) return k;
                }
            }
        }
        return 0;
    }

    static JToken? Field(JToken? token, string name) => token is JObject o ? o[name] : null;

    static string? Id(JToken? token) => Field(token, "id") is JValue id ? Convert.ToString(id.Value, CultureInfo.InvariantCulture) : null;
}
