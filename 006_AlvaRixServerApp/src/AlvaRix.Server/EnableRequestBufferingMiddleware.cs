/*
 * Middleware that turns on request body buffering before the rest of the pipeline runs, so later
 * handlers can rewind the body and read it again.
 */
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace AlvaRix.Server
{
    public class EnableRequestBufferingMiddleware
    {
        private readonly RequestDelegate requestDelegate;

        public EnableRequestBufferingMiddleware(RequestDelegate requestDelegate)
        {
            this.requestDelegate = requestDelegate;
        }

        public async Task Invoke(HttpContext httpContext)
        {
            httpContext.Request.EnableBuffering();
            await this.requestDelegate(httpContext);
        }
    }
}
