/*
 * Turns on request body buffering for each request before passing it to the next component. This
 * lets later code seek back and read the body again, as RegisterBitmapFile does after form
 * binding.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.Tasks;

namespace AlvaRix.Server
{
    /// <summary>
    /// リクエストのバッファリングを有効にするミドルウェア
    /// 　→ ASP.NET側でファイルアップロードで他の値も受け取るために
    /// </summary>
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
            await requestDelegate.Invoke(httpContext);
        }
    }
}
