using AlvaRix.Domain;
using Microsoft.AspNetCore.Http;

namespace AlvaRix.Server
{
    /// <summary>
    /// The request headers a registered bitmap keeps, to send it on to the device as the browser sent it.
    /// </summary>
    internal static class SendingBitmapHeader
    {
        public static DefaultSendingBitmapHeader Create(IHeaderDictionary headers)
        {
            return new DefaultSendingBitmapHeader(
                headers["Connection"], headers["Accept"], headers["Content-Type"], headers["X-Requested-With"], headers["User-Agent"],
                headers["Origin"], headers["Referer"], headers["Accept-Encoding"], headers["Accept-Language"]);
        }
    }
}
