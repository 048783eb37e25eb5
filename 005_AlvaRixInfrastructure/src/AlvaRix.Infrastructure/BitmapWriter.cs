/*
 * Uploads a sequence of bitmap bodies to a device over HTTP, one POST per bitmap, pausing after
 * each upload. BitmapWriter walks the request group and numbers each entry by its position.
 * SendBitmapAction copies that request's headers onto a shared HttpClient and posts the body as
 * converted{n}.bmp on the target host. A failed post is printed to the console and does not stop
 * the sequence.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace AlvaRix.Infrastructure
{
    internal class BitmapAPIPayLoad
    {
        private string ContentType { get; set; }
        private string ContentDisposition { get; set; }
        private readonly string BoundaryBase = "------WebKitFormBoundary";

        public BitmapAPIPayLoad()
        {

        }

    }
    public class BitmapWriter
    {
        private SendBitmapAction Client { get; set; }
        /// <summary>
        /// Milliseconds to block after each posted bitmap; 7000 unless the constructor is given
        /// another value.
        /// </summary>
        public int WaitRegisterBitmapTime { get; private set; } = 7000; 

        public BitmapWriter(SendBitmapAction client, int waitRegisterBitmapTime = 7000)
        {
            Client = client;
            WaitRegisterBitmapTime = waitRegisterBitmapTime;
        }

        public void Write(WriteToDeviceDto writeToDeviceDto)
        {
            int bitmapNumber = 0;
            foreach(SendingBitmapRequest dto in writeToDeviceDto.SendingBitmapBodyGroup)
            {
                if (dto.Body != null)
                {
                    Client.Post(bitmapNumber, dto);
                    WaitRegisterBitmapToDevice();
                }
                // The index also advances for null bodies, so file names keep their positions:
                // bodies [A, null, B] are sent as converted0.bmp and converted2.bmp.
                bitmapNumber++;
            }
        }
        
        private void WaitRegisterBitmapToDevice()
        {
            var task = Task.Delay(WaitRegisterBitmapTime);
            task.Wait();
        }
    }
    public class SendBitmapAction
    {
        public string TargetHostName { get; set; } = "192.168.1.199";
        /// <summary>
        /// Static, so every SendBitmapAction shares one HttpClient and its default headers.
        /// </summary>
        private static HttpClient Client { get; set; } = new HttpClient();
        public SendBitmapAction()
        {
            // HttpClient rejects a Timeout change once it has sent a request. The first instance
            // sets the timeout, and every later constructor returns early.
            if (Client.Timeout==System.Threading.Timeout.InfiniteTimeSpan)
            {
                return;
            }
            Client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
        }

        public void Post(int bitmapIndex, SendingBitmapRequest bitmapBody)
        {
            ByteArrayContent content = new ByteArrayContent(bitmapBody.Body);
            string name = this.GetFileName(bitmapIndex);
            string beforeBodyText = bitmapBody.Text();
            // Clears the shared default headers and replaces them with this request's values
            // before each post.
            this.SetDefaultRequestHeaders(bitmapBody);

            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            content.Headers.ContentType.CharSet = "UTF-8";
            string fileName = GetText(beforeBodyText);

            try
            {
                    string uri = "http://" + TargetHostName + "/" + name;
                    // Blocks until the post completes; with an infinite timeout, this waits as
                    // long as the device takes.
                    Client.PostAsync(uri, content).Wait();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        private string GetFileName(int bitmapNumber)
        {
            string name = "converted" + bitmapNumber.ToString() + ".bmp";
            return name;
        }
        private void SetDefaultRequestHeaders(SendingBitmapRequest bitmapBody)
        {
            Client.DefaultRequestHeaders.Clear();
            Client.DefaultRequestHeaders.Add("Connection", bitmapBody.Headers.Connection);
            Client.DefaultRequestHeaders.Add("Accept", bitmapBody.Headers.Accept);
            Client.DefaultRequestHeaders.Add("X-Requested-With", bitmapBody.Headers.XRequestedWith);
            Client.DefaultRequestHeaders.Add("User-Agent", bitmapBody.Headers.UserAgent);
            Client.DefaultRequestHeaders.Add("Origin", bitmapBody.Headers.Origin);
            Client.DefaultRequestHeaders.Add("Accept-Encoding", bitmapBody.Headers.AcceptEncoding);
            Client.DefaultRequestHeaders.Add("Accept-Language", bitmapBody.Headers.AcceptLanguage);

        }
        private string GetText(string text)
        {
            var regex = new Regex("------WebKitFormBoundary[a-zA-Z0-9]+\r\n");
            // Returns the first matching boundary line, or an empty string when none matches.
            return regex.Match(text).Value;
        }
    }
}
