using AlvaRix.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace AlvaRix.Server;

internal static class Program
{
    private const string ApplicationName = "AlvaRix";

    /// <summary>
    /// Starts the web server on a free localhost port and shows the configuration form; the server ends with the form.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // Without admin rights the arguments go to AdminProcessRunner.RunAs and this run ends
        // before any server starts.
        if (!CurrentProcessInfo.IsAdmin)
        {
            AdminProcessRunner.RunAs(args);
            return;
        }

        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

        var portPool = new LocalhostServerPortPool();
        var port = portPool.GetPort(ApplicationName);
        var webAppObject = ApplicationInitializer.Initialize(port);

        // Each start listens on the port of the user settings: the one found free here, or the one chosen in the form since.
        var hostController = new HostController(arguments => CreateHostBuilder(arguments, Properties.Settings.Default.LocalhostServerPort), args);
        hostController.Start();
        Console.WriteLine($"AlvaRix server on http://127.0.0.1:{port}");
        // The form gets the host's Start and Shutdown, so it can restart the server, for instance
        // on a port chosen in the form.
        new ConfigurationFormStarter().Start(webAppObject, hostController.Start, hostController.Shutdown);
        hostController.Shutdown();
        portPool.ReleaseObject();
    }

    /// <summary>
    /// The content root is the program's folder, not the working directory, so relative paths
    /// resolve the same however the program is launched.
    /// </summary>
    private static IHostBuilder CreateHostBuilder(string[] args, int port)
    {
        return Host.CreateDefaultBuilder(args)
            .UseContentRoot(ProgramFolder.ApplicationDirectory)
            .ConfigureServices(services => services.AddHostedService(serviceProvider => new WebServer(port)));
    }
}
