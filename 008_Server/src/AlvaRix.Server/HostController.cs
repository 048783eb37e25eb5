/*
 * Builds a generic host from a builder factory and its arguments, starts it without waiting for it
 * to finish, and keeps the host's lifetime service so a later call can ask the host to stop. Start
 * must run before Shutdown, because the lifetime service is only captured in Start.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace AlvaRix.Server
{
    class HostController
    {
        private IHostApplicationLifetime HostApplicationLifetime { get; set; }
        private Func<IHost> BuildFunc { get; set; } 
        private string[] Args { get; set; }
        private Func<string[], IHostBuilder> CreateBuilderFunc { get; set; }

        public HostController(Func<IHost> buildFunc)
        {
            BuildFunc = buildFunc;
        }

        public HostController(Func<string[], IHostBuilder> createBuilderFunc, string[] args)
        {
            CreateBuilderFunc = createBuilderFunc;
            Args = args;
        }

        public void Start()
        {
            var host = CreateBuilderFunc(Args).Build();
            HostApplicationLifetime = host.Services.GetService<IHostApplicationLifetime>();
            // The returned task is not awaited, so Start returns while the host keeps serving in
            // the background.
            host.RunAsync();
        }

        public void Shutdown()
        {
            HostApplicationLifetime.StopApplication();
        }
    }


}
