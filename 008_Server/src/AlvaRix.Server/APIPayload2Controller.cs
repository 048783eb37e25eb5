/*
 * Serves the front end's GET requests for values, default values, bitmap files and application
 * information, plus a redirect into the HTML page. The three request handlers are static, so one
 * set is shared by every controller instance and every request. SetWebAppObject must run once at
 * startup before any request reaches them. Each value action passes the request path and the id
 * query value to its handler and returns the handler's string unchanged.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;

namespace AlvaRix.Server
{
    // このサーバーがフロントとやりとりするためのエンドポイントです。
    public class APIPayload2Controller : Controller
    {
        #region API定義
        /// <summary>
        /// Built by InitGetValueWebApiRequest. It stays null until SetWebAppObject has run, so a
        /// request that arrives earlier throws NullReferenceException.
        /// </summary>
        private static GetValueWebApiRequest GetValueWebApiRequest { get; set; }
        private static GetDefaultValueWebApiRequest GetDefaultValueWebApiRequest { get; set; }
        private static GetBitmapFileWebApiRequest GetBitmapFileWebApiRequest { get; set; }

        #region urlEncoded受け取るようになるまではデバッグ用
        /// <summary>
        /// Sends the browser to /html/ with the id copied into the query string as given. For
        /// example, id 7 gives /html/?id=7.
        /// </summary>
        [HttpGet]
        public ActionResult A(string id)
        {
            return Redirect("/html/?id=" + id);
        }
        #endregion

        [HttpGet]
        public string GetValue()
        {
            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            // A missing id gives an empty string. Repeated values are joined with commas, so
            // ?id=a&id=b gives "a,b".
            var id = this.HttpContext.Request.Query["id"].ToString();

            return GetValueWebApiRequest.Result(requestPath, id);
        }

        [HttpGet]
        public string GetApplicationAbout()
        {
            var applicationAbout = new ApplicationAbout();
            // A new ApplicationAbout is built on each call and returned as a Newtonsoft.Json
            // string.
            return Newtonsoft.Json.JsonConvert.SerializeObject(applicationAbout);
        }

        [HttpGet]
        public string GetDefaultValue()
        {
            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            return GetDefaultValueWebApiRequest.Result(requestPath, id);
        }

        [HttpGet]
        public string GetBitmapFile()
        {
            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            return GetBitmapFileWebApiRequest.Result(requestPath, id);
        }

        #endregion
        
        #region 依存関係
        /// <summary>
        /// Replaces all three handlers from the shared WebAppObject. The two simpler handlers take
        /// only the settings repository and, for default values, the product model unit factory.
        /// </summary>
        internal static void SetWebAppObject(WebAppObject webAppObject)
        {
            InitGetValueWebApiRequest(webAppObject);
            GetDefaultValueWebApiRequest = new GetDefaultValueWebApiRequest(webAppObject.SolutionDevicesSettingsRepository, webAppObject.ProductModelUnitFactory);
            GetBitmapFileWebApiRequest = new GetBitmapFileWebApiRequest(webAppObject.SolutionDevicesSettingsRepository);
        }

        private static void InitGetValueWebApiRequest(WebAppObject webAppObject)
        {
            var entityGroup = new GetValueWebApiRequestEntityGroup(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher, webAppObject.WebAppSettings, webAppObject.VideoAreaDesignerSettingsRepository);

            // Both casts throw InvalidCastException if the container holds another type for that
            // key. The service receives the pixel group factory before it goes into the dependency
            // group, so the group gets a service that is already wired.
            var videoAreaDesignService = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));
            var resolutionPixelGroupFactory = (BRIVIRIOResolutionPixelGroupFactory)webAppObject.GetProductAndKeyPairsDependency(typeof(BRIVIRIOResolutionPixelGroupFactory));
            videoAreaDesignService.SetResolutionPixelGroupFactory(resolutionPixelGroupFactory);

            var inLoadingDeviceNeededMatchPatternGroupFactory = (InLoadingDeviceNeededMatchPatternGroupFactory)webAppObject.GetProductAndKeyPairsDependency(typeof(InLoadingDeviceNeededMatchPatternGroupFactory));
            var productAndKeyPairsDependencyGroup = new GetValueWebApiProductAndKeyPairsDependencyGroup(resolutionPixelGroupFactory, videoAreaDesignService, inLoadingDeviceNeededMatchPatternGroupFactory);

            GetValueWebApiRequest = new GetValueWebApiRequest(entityGroup, productAndKeyPairsDependencyGroup);
        }
        #endregion
    }
}
