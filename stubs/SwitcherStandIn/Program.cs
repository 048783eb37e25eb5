// Stand-in for the BRIVIRIO video switcher (hardware this project cannot have), written from what the project's
// code sends to it and reads from it. This file starts it from the command line and runs it until killed.
namespace SwitcherStandIn;

public static class Program
{
    const string Usage = "usage: mono SwitcherStandIn.exe --model <model> --version <firmware> --model-data <dir>"
        + " [--user <id> --password <pw>] [--tcp-port 1100] [--http-port 80]";

    public static int Main(string[] args)
    {
        var options = new Dictionary<string, string>();
        for (var i = 0; i < args.Length; i += 2)
        {
            if (!args[i].StartsWith("--") || i + 1 >= args.Length)
            {
                return Fail("bad argument: " + args[i]);
            }
            options[args[i].Substring(2)] = args[i + 1];
        }
        var known = new[] { "model", "version", "model-data", "user", "password", "tcp-port", "http-port" };
        var unknown = options.Keys.FirstOrDefault(key => !known.Contains(key));
        if (unknown != null) return Fail("unknown option: --" + unknown);
        if (!options.ContainsKey("model") || !options.ContainsKey("version") || !options.ContainsKey("model-data"))
        {
            return Fail("--model, --version and --model-data are needed");
        }
        if (options.ContainsKey("user") != options.ContainsKey("password"))
        {
            return Fail("--user and --password go together");
        }
        if (!TryPort(options, "tcp-port", 1100, out var tcpPort) || !TryPort(options, "http-port", 80, out var httpPort))
        {
            return Fail("a port is a number from 0 to 65535");
        }

        Switcher switcher;
        try
        {
            switcher = new Switcher(options["model"], options["version"], options["model-data"],
                options.TryGetValue("user", out var user) ? user : null,
                options.TryGetValue("password", out var password) ? password : null,
                tcpPort, httpPort);
            switcher.Start();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("SwitcherStandIn: " + ex.Message);
            return 1;
        }
        Console.WriteLine($"SwitcherStandIn ready: {switcher.Model} {switcher.Version}, "
            + $"{switcher.PropertyNames.Count} properties, tcp 127.0.0.1:{switcher.TcpPort}, "
            + $"http 127.0.0.1:{switcher.HttpPort}, login {(switcher.User == null ? "off" : "on")}");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static bool TryPort(Dictionary<string, string> options, string key, int fallback, out int port)
    {
        port = fallback;
        return !options.TryGetValue(key, out var text) || (int.TryParse(text, out port) && port is >= 0 and <= 65535);
    }

    static int Fail(string message)
    {
        Console.Error.WriteLine("SwitcherStandIn: " + message);
        Console.Error.WriteLine(Usage);
        return 2;
    }
}
