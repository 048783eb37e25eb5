/*
 * Fetches a device property text through the device's cached HTTP client. Each instance has one
 * RetryExecuter, which repeats the request until a non-empty text comes back or the policy gives
 * up.
 */
using BRIVIRIO.IO;
using AlvaRix.Domain;
using System;
using System.Net.Http;

namespace AlvaRix.Infrastructure
{
    public class DevicePropertyClient
    {
        private DeviceHttpClient Client { get; set; }
        private RetryExecuter RetryExecuter { get; }
        private RetryPolicy Policy { get; } = new RetryPolicy(3, 500);

        public DevicePropertyClient(DeviceHttpClient client)
        {
            Client = client;
            this.RetryExecuter = new RetryExecuter(Policy);
        }

        public string GetProperty(string propertyName)
        {
            // An empty string, which Get returns on any request failure, counts as a failed
            // attempt.
            var func = new Func<string>(() => Client.Get(propertyName));

            string text = this.RetryExecuter.Execute(func, text =>
            {
                return !string.IsNullOrEmpty(text);
            });
            return text;
        }

        public static DevicePropertyClient Create(Device device)
        {
            return new DevicePropertyClient(DeviceHttpClient.GetClient(device));
        }


    }
}
