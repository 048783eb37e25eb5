/*
 * Handles form-posted POST requests that set values, write settings to a device, read them back,
 * register bitmaps and log in to a device. Each handler takes the request path and the raw "id"
 * query string and passes them to a static action object. SetWebAppObject builds all of these
 * objects once, so it must run before the first request. Device writes and reads start a separate
 * progress-bar process and give the action a client for it; this controller closes that client
 * only when the action throws. SetWebAppObject also registers a login service and the connection
 * stores with DeviceHttpClient.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.IO;
using System.Linq;

namespace AlvaRix.Server
{
    [Consumes("application/x-www-form-urlencoded")]
    public class URLEncodedAPIController : Controller
    {
        private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores;
        /// <summary>
        /// Static, so all controller instances share these objects; each stays null until
        /// SetWebAppObject runs.
        /// </summary>
        private static SetValueWebApiAction SetValueWebApiAction { get; set; }
        
        private static GetValueWebApiRequest GetValueWebApiRequest { get; set; }
        
        private static WriteToDeviceAction WriteToDeviceAction { get; set; }
        
        private static ReadFromDeviceAction ReadFromDeviceAction { get; set; }

        private static BitmapRegister BitmapRegister { get; set; }

        private static ResponseTemporaryJsonResult ResponseTemporaryJsonResult { get; set; }

        private static LoginWebApiAction LoginWebApiAction { get; set; }


        [HttpPost]
        public string SetValue([FromForm] string dataString)
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            // Handle applies the change before either reply is computed, so the temporary result
            // and the fallback read both run after the set.
            SetValueWebApiAction.Handle(path.Value, jsonQuery, dataString);
            string temporaryJsonResult = ResponseTemporaryJsonResult.Result(path.Value, jsonQuery, dataString);
            // A null or empty temporary result means none applies, and the reply falls back to the
            // normal GetValue answer for the same path and id.
            if (!string.IsNullOrEmpty(temporaryJsonResult))
            {
                return temporaryJsonResult;
            }
            return GetValueWebApiRequest.Result(path.Value, jsonQuery);
        }

        [HttpPost]
        public void WriteToDevice([FromForm] string dataString)
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            // The progress window runs in its own process; its process id, turned into a string,
            // is what the client is built from.
            int progressBarFormProcessId = ProgressBarFormProcessRunner.Run("Multi Switcher Configurator -> Device", "Writing...");
            ProgressBarFormProcessClient progressBarFormNowClient = new(progressBarFormProcessId.ToString());
            try
            {
                // The client is handed to the action, and on success this method does not close
                // it.
                WriteToDeviceAction.Handle(jsonQuery, progressBarFormNowClient);
            }
            catch (Exception)
            {
                // On failure the window is closed first and the same exception is then rethrown
                // with its stack intact.
                progressBarFormNowClient.CloseForm();
                throw;
            }
        }

        [HttpPost]
        public void ReadFromDevice([FromForm] string dataString)
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            int progressBarFormProcessId = ProgressBarFormProcessRunner.Run("Multi Switcher Configurator <- Device", "Reading...");
            ProgressBarFormProcessClient progressBarFormNowClient = new(progressBarFormProcessId.ToString());
            try
            {
                ReadFromDeviceAction.Handle(jsonQuery, progressBarFormNowClient);
            }
            catch (Exception)
            {
                progressBarFormNowClient.CloseForm();
                throw;
            }
        }

        [HttpPost]
        public void RegisterBitmapFile([FromForm] IFormCollection formData)
        {
            HttpRequest request = HttpContext.Request;
            // Model binding has already read the body to fill formData, so the body is rewound to
            // 0 and copied again in full as raw bytes, which needs a seekable, buffered body.
            request.EnableBuffering();

            request.Body.Position = 0;
            using MemoryStream bodyStream = new();
            request.Body.CopyTo(bodyStream);

            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            byte[] data = bodyStream.ToArray();
            // The bitmap header is parsed from the request headers and paired with the raw body
            // bytes.
            SendingBitmapRequest sendingBitmapRequest = new(SendingBitmapHeader.Create(HttpContext.Request.Headers), data);
            // The bitmap id comes from the path: for "/converted12.bmp/", the first Replace leaves
            // "12.bmp/" and the second leaves "12". Any other path shape leaves non-digits, and
            // int.Parse throws FormatException.
            int vectorGrphicsBitmapId = int.Parse(path.ToString().Replace("/converted", "").Replace(".bmp/", ""));
            BitmapRegister.Register(jsonQuery, vectorGrphicsBitmapId, sendingBitmapRequest);
        }

        [HttpPost]
        public void LoginToDevice([FromForm] string dataString)
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            // Takes the same path, id and form string as SetValue but sends no body back.
            LoginWebApiAction.Handle(path.Value, jsonQuery, dataString);
        }

        [HttpPost]
        public void Loopback(string dataString)
        {
            Console.WriteLine("");
        }

        internal static void SetWebAppObject(WebAppObject webAppObject)
        {
            // VideoAreaDesignService must be registered in the dependency container, or this cast
            // throws before any action is built.
            VideoAreaDesignService videoAreaDesignService = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));
            SetValueWebApiAction = SetValueWebApiActionFactory.Create(
                webAppObject.ToSetValueWebApiEntityGroup(),
                webAppObject.ProductAndKeyPairsDependencyInstanceContainer,
                webAppObject.SolutionDevicesSettingsEventRegister,
                webAppObject.ConnectionDestinationInfoStores);
            GetValueWebApiRequest = GetValueWebApiRequestFactory.Create(webAppObject.ToGetValueWebApiRequestEntityGroup(), webAppObject.ProductAndKeyPairsDependencyInstanceContainer);
            ResponseTemporaryJsonResult = ResponseTemporaryJsonResultFactory.Create(webAppObject.SolutionDevicesSettingsRepository, webAppObject.WebAppSettings, webAppObject.ProductAndKeyPairsDependencyInstanceContainer);
            WriteToDeviceAction = WriteToDeviceActionFactory.Create(webAppObject);
            ReadFromDeviceAction = new(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher, videoAreaDesignService);
            BitmapRegister = new(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher);
            LoginWebApiAction = new(webAppObject.SolutionDevicesSettingsRepository, webAppObject.ConnectionDestinationInfoStores);
            // DeviceHttpClient is reached through static methods, so these registrations are not
            // tied to this controller instance.
            AlvaRix.Infrastructure.DeviceHttpClient.RegisterDeviceLoginService(new DeviceLogin(webAppObject.ConnectionDestinationInfoStores));
            AlvaRix.Infrastructure.DeviceHttpClient.RegisterConnectionDestinationInfoStores(webAppObject.ConnectionDestinationInfoStores);
        }
    }
}
