/*
 * Sends GET and POST requests for device property files, with one client object per device ID
 * cached in a static table. Requests go through one shared HttpClient and carry the device's
 * session cookie when a login has stored one. POST bodies above 1200 UTF-8 bytes go through the
 * shared raw-socket BRIVIRIOHttpClient instead. A GET of a property path whose answer the
 * registered login service recognises triggers one login and one repeated GET. Errors are printed,
 * and an empty string is returned.
 */
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace AlvaRix.Infrastructure
{
    public class DeviceHttpClient
    {

        public string TargetHostName { get; set; } = "192.168.1.199";
        public string DeviceID { get; private set; }
        private readonly int MessageBodyMaxLength = 1200;
        private static HttpClient Client { get; set; } = new HttpClient();
        private static BRIVIRIOHttpClient BRIVIRIOHttpClient { get; set; } = new BRIVIRIOHttpClient();
        private Encoding Encoding { get; } = BRIVIRIOPropertyEncording.GetEncoding();
        private string MediaType { get; } = "application/x-www-form-urlencoded";
        private static IDeviceLogin DeviceLoginService { get; set; }
        private static ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; set; }
        /// <summary>
        /// Kept per thread, so a retry in progress on one thread does not block a retry on another;
        /// it limits each Get to one re-login.
        /// </summary>
        [ThreadStatic]
        private static bool isLoginRetrying;

        public static void RegisterDeviceLoginService(IDeviceLogin deviceLoginService)
        {
            DeviceLoginService = deviceLoginService;
        }

        public static void RegisterConnectionDestinationInfoStores(ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
        {
            ConnectionDestinationInfoStores = connectionDestinationInfoStores;
        }

        /// <summary>
        /// A request that carries the session of the device's login, if any.
        /// </summary>
        private HttpRequestMessage CreateRequest(HttpMethod method, string uri)
        {
            var request = new HttpRequestMessage(method, uri);
            var sessionID = ConnectionDestinationInfoStores?.FirstOrDefault(s => s.DeviceID == DeviceID)?.SessionID;
            if (!string.IsNullOrEmpty(sessionID))
            {
                request.Headers.Add("Cookie", "SessionID=" + sessionID);
            }
            return request;
        }

        public string Post(string propertyName, string dataString, Action completeAction = null, bool isReceiveMessageWait = false)
        {
            string receiveMessage = string.Empty;
            try
            {
                HttpContent content = new StringContent(dataString, Encoding, MediaType);
                String uri = "http://" + TargetHostName + "/" + propertyName;
                int dateStringLength = BRIVIRIOPropertyEncording.GetBytesLength(dataString);
                // Byte length, not character count, picks the route: 1200 bytes go through
                // HttpClient and 1201 through the socket client, which sends no session cookie and
                // returns no reply.
                if (MessageBodyMaxLength < dateStringLength)
                {
                    BRIVIRIOHttpClient.Post(uri, content, dataString);
                }
                else
                {
                    var request = CreateRequest(HttpMethod.Post, uri);
                    request.Content = content;
                    var response = Client.SendAsync(request).Result;
                    // The response body is read only when asked for; otherwise an empty string is
                    // returned.
                    if (isReceiveMessageWait)
                    {
                        receiveMessage = response.Content.ReadAsStringAsync().Result;
                    }
                }

                // Runs after either route completes, but not when an exception was thrown.
                if (completeAction != null)
                {
                    completeAction.Invoke();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            return receiveMessage;
        }
        public string Get(string propertyName)
        {
            string dataString = string.Empty;
            try
            {
                string uri = "http://" + TargetHostName + "/" + propertyName;
                dataString = Client.SendAsync(CreateRequest(HttpMethod.Get, uri)).Result.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            // Checked only for paths under "property/" and never while already retrying, so the
            // recursive Get below logs in again at most once.
            if (!isLoginRetrying && DeviceLoginService != null && propertyName.StartsWith("property/") && DeviceLoginService.ValidateHtmlText(this, dataString))
            {
                // The device's session has ended: log in again.
                DeviceLoginService.Login(this);
                isLoginRetrying = true;
                try
                {
                    return Get(propertyName);
                }
                finally
                {
                    // Reset in finally, so a retry that throws does not block later re-logins on
                    // this thread.
                    isLoginRetrying = false;
                }
            }
            return dataString;
        }

        private static Dictionary<string, DeviceHttpClient> Table { get; set; } = new Dictionary<string, DeviceHttpClient>(); 
        public static DeviceHttpClient GetClient(Device device)
        {
            DeviceHttpClient deviceHttpClient = null;
            // Reuses the cached client for a known device ID, keeping its DeviceID; only the host
            // is refreshed from the device on each call.
            if (Table.Any(item=>item.Key==device.ID))
            {
                deviceHttpClient = Table.First(item => item.Key == device.ID).Value;
            }
            else
            {
                deviceHttpClient = new DeviceHttpClient() { DeviceID = device.ID };
                Table.Add(device.ID, deviceHttpClient);
            }
            deviceHttpClient.TargetHostName = device.IPAddress;
            return deviceHttpClient;

        }
    }
}
