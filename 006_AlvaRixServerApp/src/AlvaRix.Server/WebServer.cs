using AlvaRix.Infrastructure;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Routing.Constraints;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace AlvaRix.Server;

/// <summary>
/// The web server on 127.0.0.1:port: the API controllers and the static pages of wwwroot. The paths the actions parse:
/// "/SetValue/property/..." and "/GetValue/property/..." (one segment before the property name),
/// "/&lt;controller&gt;/&lt;action&gt;/..." for the others, and "/converted&lt;N&gt;.bmp/" for the bitmaps.
/// </summary>
internal class WebServer : IHostedService
{
    private int Port { get; set; }

    private IWebHost WebHost { get; set; }

    public WebServer(int port)
    {
        Port = port;
    }

    public Task StartAsync(CancellationToken cancellationToken)
    {
        WebHost = new WebHostBuilder()
            .UseKestrel()
            .ConfigureLogging(logging => logging.AddConsole())
            .UseUrls($"http://127.0.0.1:{Port}")
            .UseContentRoot(ProgramFolder.ApplicationDirectory)
            .UseWebRoot(ProgramFolder.WWWRootDirectory)
            .ConfigureServices(services => services.AddMvc())
            .Configure(Configure)
            .Build();
        // StopAsync uses the WebHost built here, so StartAsync must have run first.
        return WebHost.StartAsync(cancellationToken);
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        return WebHost.StopAsync(cancellationToken);
    }

    private static void Configure(IApplicationBuilder app)
    {
        app.UseMiddleware<EnableRequestBufferingMiddleware>();
        // This must come before UseStaticFiles: it only rewrites a folder path to its default
        // page, which the static file step then serves.
        app.UseDefaultFiles();
        app.UseStaticFiles();
        app.UseMvc(routes =>
        {
            // The catch-all takes the rest of the path, slashes included. For example,
            // "/SetValue/property/a/b.json" gives property = "property/a/b.json".
            routes.MapRoute("SetValue", "SetValue/{*property}", new { controller = "URLEncodedAPI", action = "SetValue" });
            routes.MapRoute("GetValue", "GetValue/{*property}", new { controller = "APIPayload2", action = "GetValue" });
            // This route and the next share a template and differ only in method. A POST to
            // "/converted3.bmp" registers bitmap 3, and a GET fetches it.
            routes.MapRoute("RegisterBitmapFile", "converted{number}.bmp", new { controller = "URLEncodedAPI", action = "RegisterBitmapFile" },
                new { method = new HttpMethodRouteConstraint("POST") });
            routes.MapRoute("GetBitmapFile", "converted{number}.bmp", new { controller = "APIPayload2", action = "GetBitmapFile" },
                new { method = new HttpMethodRouteConstraint("GET") });
            // Routes are tried in the order mapped, so this general pattern comes last and catches
            // only paths the named routes missed.
            routes.MapRoute("default", "{controller}/{action}/{*property}");
        });
    }
}
