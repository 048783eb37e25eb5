/*
 * Serves GET endpoints that read device values, default values, bitmap files and application info,
 * and redirects an id to an HTML page. Each data endpoint passes the request path and the raw "id"
 * query string to a static request object and returns that object's string result as it is. The
 * three request objects are static, so every controller instance shares them, and they are
 * assigned only in SetWebAppObject. That method must run before any GET reaches GetValue,
 * GetDefaultValue or GetBitmapFile, because until then the properties are null and calling Result
 * throws NullReferenceException.
 */
using System.Web;
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    public class APIPayload2Controller : Controller
    {
        /// <summary>
        /// Shared by all requests and assigned in InitGetValueWebApiRequest, not by a field
        /// initializer.
        /// </summary>
        private static GetValueWebApiRequest GetValueWebApiRequest { get; set; }
        
        private static GetDefaultValueWebApiRequest GetDefaultValueWebApiRequest { get; set; }

        private static GetBitmapFileWebApiRequest GetBitmapFileWebApiRequest { get; set; }

        [HttpGet]
        public ActionResult Index(string id)
        {
            // The id is appended with no URL encoding, so id "7" redirects to "/html/?id=7".
            string redirectPath = "/html/?id=" + id;
            return Redirect(redirectPath);
        }

        [HttpGet]
        public string GetValue()
        {
            PathString path = HttpContext.Request.Path;
            // A missing "id" parameter gives an empty string rather than null, because ToString on
            // an empty StringValues returns "".
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            return GetValueWebApiRequest.Result(path, jsonQuery);
        }

        [HttpGet]
        public string GetApplicationAbout()
        {
            // Creates a new ApplicationAbout on each call and serializes it with Json.NET's
            // default settings.
            return JsonConvert.SerializeObject(new ApplicationAbout());
        }

        [HttpGet]
        public string GetDefaultValue()
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            return GetDefaultValueWebApiRequest.Result(path, jsonQuery);
        }

        [HttpGet]
        public string GetBitmapFile()
        {
            PathString path = HttpContext.Request.Path;
            string jsonQuery = HttpContext.Request.Query["id"].ToString();
            return GetBitmapFileWebApiRequest.Result(path, jsonQuery);
        }

        /// <summary>
        /// Replaces all three shared request objects, so a second call swaps them for every later
        /// request.
        /// </summary>
        internal static void SetWebAppObject(WebAppObject webAppObject)
        {
            InitGetValueWebApiRequest(webAppObject);
            GetDefaultValueWebApiRequest = new(webAppObject.SolutionDevicesSettingsRepository, webAppObject.ProductModelUnitFactory);
            GetBitmapFileWebApiRequest = new(webAppObject.SolutionDevicesSettingsRepository);
        }

        private static void InitGetValueWebApiRequest(WebAppObject webAppObject)
        {
            GetValueWebApiRequestEntityGroup getValueWebApiRequestEntityGroup = webAppObject.ToGetValueWebApiRequestEntityGroup();
            // The container returns the interface type, so each cast needs the concrete type
            // registered for that key; any other type throws InvalidCastException.
            VideoAreaDesignService videoAreaDesignService = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));
            BRIVIRIOResolutionPixelGroupFactory brivirioResolutionPixelGroupFactory = (BRIVIRIOResolutionPixelGroupFactory)webAppObject.GetProductAndKeyPairsDependency(typeof(BRIVIRIOResolutionPixelGroupFactory));
            // The design service gets the same pixel group factory instance that is also passed
            // into the dependency group below, so both use one factory.
            videoAreaDesignService.SetResolutionPixelGroupFactory(brivirioResolutionPixelGroupFactory);
            InLoadingDeviceNeededMatchPatternGroupFactory inLoadingDeviceNeededMatchPatternGroupFactory = (InLoadingDeviceNeededMatchPatternGroupFactory)webAppObject.GetProductAndKeyPairsDependency(typeof(InLoadingDeviceNeededMatchPatternGroupFactory));
            GetValueWebApiProductAndKeyPairsDependencyGroup getValueWebApiProductAndKeyPairsDependencyGroup = new(brivirioResolutionPixelGroupFactory, videoAreaDesignService, inLoadingDeviceNeededMatchPatternGroupFactory);
            GetValueWebApiRequest = new(getValueWebApiRequestEntityGroup, getValueWebApiProductAndKeyPairsDependencyGroup);
        }
    }
}
