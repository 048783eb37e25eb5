/*
 * Handles the front end's form-encoded POST actions: setting a value, writing to and reading from
 * a device, and registering a bitmap file. As in APIPayload2Controller, the handlers are static,
 * shared by all requests, and null until SetWebAppObject runs at startup. Each action takes the
 * request path and the id query value. Device transfers also launch a progress form, and this code
 * closes that form only when the transfer throws.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Buffers;
using System.Buffers.Text;
using System.IO;
using System.Linq;

namespace AlvaRix.Server
{
    [Consumes("application/x-www-form-urlencoded")]
    public class URLEncodedAPIController : Controller
    {
        #region API定義

        private static SetValueWebApiAction SetValueWebApiAction { get; set; }
        private static GetValueWebApiRequest GetValueWebApiRequest { get; set; }
        private static WriteToDeviceAction WriteToDeviceAction { get; set; }
        private static ReadFromDeviceAction ReadFromDeviceAction { get; set; }
        private static BitmapRegister BitmapRegister { get; set; }
        private static ResponseTemporaryJsonResult ResponseTemporaryJsonResult { get; set; }

        [HttpPost]
        public string SetValue([FromForm] string dataString)
        {
            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            SetValueWebApiAction.Handle(requestPath.Value, id, dataString);

            // After the value is set, a temporary JSON result takes priority. Only when that
            // result is null or empty does the action fall back to the normal GetValue response
            // for the same path and id.
            var json = ResponseTemporaryJsonResult.Result(requestPath.Value, id, dataString);

            if (!string.IsNullOrEmpty(json))
            {
                return json;
            }

            return GetValueWebApiRequest.Result(requestPath.Value, id);
        }

        [HttpPost]
        public void WriteToDevice([FromForm] string dataString)
        {
            // ボタンを操作不能にして、今プロセスを抜けした時にボタンを復活させる。そんな機能を持つプロセスを呼び出す。
            // つまりタイトルは書き込み中・・・。キャプションは実行形式に依存する

            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            // The progress form is given this server's process id, and the client wraps that same
            // id to reach the form.
            var processId = ProgressBarFormProcessRunner.Run("Multi Switcher Configurator -> Device", "Writing...");
            var processor = new ProgressBarFormProcessClient(processId.ToString());
            
            try
            {
                WriteToDeviceAction.Handle(id, processor);
            }
            catch(Exception)
            {
                // On failure the form is closed before the exception is rethrown with its original
                // stack trace, so the window does not stay open over an error. A successful run
                // does not close it here.
                processor.CloseForm();

                throw;
            }
        }

        [HttpPost]
        public void ReadFromDevice([FromForm] string dataString)
        {
            // ボタンを操作不能にして、今プロセスを抜けした時にボタンを復活させる。そんな機能を持つプロセスを呼び出す。
            // つまりタイトルは受け取り中・・・。キャプションは実行形式に依存する

            // 呼び出し元が これなのかを判定する。
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            var processId = ProgressBarFormProcessRunner.Run("Multi Switcher Configurator <- Device", "Reading...");
            var processor = new ProgressBarFormProcessClient(processId.ToString());

            try
            {
                ReadFromDeviceAction.Handle(id, processor);
            }
            catch (Exception)
            {
                // Same failure handling as WriteToDevice: close the form, then rethrow.
                processor.CloseForm();

                throw;
            }
        }

        [HttpPost]
        public void RegisterBitmapFile([FromForm] IFormCollection formData)
        {
            // formじゃなく、fileを受け取る場合
            var request = this.HttpContext.Request;
            // The stream is rewound to position 0 so the raw body can be read in full even though
            // form binding has already touched it. The whole raw body, not a single form field,
            // becomes the bitmap data.
            request.EnableBuffering();
            request.Body.Position = 0;

            byte[] bytes;
            using (var bodyStream = new MemoryStream())
            {
                request.Body.CopyTo(bodyStream);
                bytes = bodyStream.ToArray();
            }
            var requestPath = this.HttpContext.Request.Path;

            var id = this.HttpContext.Request.Query["id"].ToString();

            var data = bytes.ToArray();

            // The bitmap header values come from the request headers and travel with the body
            // bytes in one request object.
            var defaultSendingBitmapHeader = SendingBitmapHeader.Create(this.HttpContext.Request.Headers);

            var request2 = new SendingBitmapRequest(defaultSendingBitmapHeader, data);

            // The number tag is the path with "/converted" and ".bmp/" removed. For example,
            // /converted3.bmp/ gives 3. Any other leftover text makes int.Parse throw
            // FormatException.
            var numberTag = int.Parse(requestPath.ToString().Replace("/converted", "").Replace(".bmp/", ""));

            BitmapRegister.Register(id,numberTag,request2);

        }

        [HttpPost]
        public void Loopback(string dataString)
        {
            // Writes only an empty line to the console.
            Console.WriteLine();
        }
        #endregion

        internal static void SetWebAppObject(WebAppObject webAppObject)
        {
            // The cast throws InvalidCastException if the container holds another type for this
            // key.
            var videoAreaDesignService = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));

            SetValueWebApiAction = SetValueWebApiActionFactory.Create(webAppObject.ToSetValueWebApiEntityGroup(),webAppObject.ProductAndKeyPairsDependencyInstanceContainer,webAppObject.SolutionDevicesSettingsEventRegister,webAppObject.ProductModelUnitGroupService, webAppObject.Dispatcher);
            // This controller builds its own GetValueWebApiRequest through a factory, separate
            // from the instance in APIPayload2Controller, though both draw on the same
            // WebAppObject.
            GetValueWebApiRequest = GetValueWebApiRequestFactory.Create(webAppObject.ToGetValueWebApiRequestEntityGroup(), webAppObject.ProductAndKeyPairsDependencyInstanceContainer);
            ResponseTemporaryJsonResult = ResponseTemporaryJsonResultFactory.Create(webAppObject.SolutionDevicesSettingsRepository,webAppObject.WebAppSettings, webAppObject.ProductAndKeyPairsDependencyInstanceContainer);
            WriteToDeviceAction = WriteToDeviceActionFactory.Create(webAppObject);
            ReadFromDeviceAction = new ReadFromDeviceAction(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher, videoAreaDesignService);
            BitmapRegister= new BitmapRegister(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher);
       }
    }
}
