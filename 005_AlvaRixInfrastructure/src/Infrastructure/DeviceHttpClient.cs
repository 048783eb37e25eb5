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

        public string Post(string propertyName, string dataString, Action completeAction = null, bool isReceiveMessageWait = false)
        {
            string receiveMessage = string.Empty;
            try
            {
                HttpContent content = new StringContent(dataString, Encoding, MediaType);
                String uri = "http://" + TargetHostName + "/" + propertyName;
                int dateStringLength = BRIVIRIOPropertyEncording.GetBytesLength(dataString);
                if (MessageBodyMaxLength < dateStringLength)
                {
                    BRIVIRIOHttpClient.Post(uri, content, dataString);
                }
                else
                {
                    var response = Client.PostAsync(uri, content).Result;
                    if (isReceiveMessageWait)
                    {
                        receiveMessage = response.Content.ReadAsStringAsync().Result;
                    }
                }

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
                dataString = Client.GetAsync(uri).Result.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            return dataString;
        }

        private static Dictionary<string, DeviceHttpClient> Table { get; set; } = new Dictionary<string, DeviceHttpClient>(); 
        public static DeviceHttpClient GetClient(Device device)
        {
            DeviceHttpClient deviceHttpClient = null;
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
