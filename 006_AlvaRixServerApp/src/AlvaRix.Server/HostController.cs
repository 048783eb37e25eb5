/*
 * Builds and runs a generic host from a supplied builder function and arguments, keeping its
 * lifetime service so Shutdown can stop it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace AlvaRix.Server;
internal class HostController
{
    private IHostApplicationLifetime HostApplicationLifetime { get; set; }
    private string[] Args { get; set; }
    private Func<string[], IHostBuilder> CreateBuilderFunc { get; set; }

    public HostController(Func<string[], IHostBuilder> createBuilderFunc, string[] args)
    {
        CreateBuilderFunc = createBuilderFunc;
        Args = args;
    }
    public void Start()
    {
        var host = CreateBuilderFunc.Invoke(Args).Build();
        HostApplicationLifetime = host.Services.GetService<IHostApplicationLifetime>();
        // The returned task is not awaited, so Start returns while the host keeps running.
        host.RunAsync();
    }
    public void Shutdown()
    {
        // Calling Shutdown before Start throws, since the lifetime is set only in Start.
        HostApplicationLifetime.StopApplication();
    }
}
