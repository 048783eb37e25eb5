/*
 * Matches any property name containing "property/about" and answers with the device's
 * DeviceInformation serialized to JSON by Json.NET.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;

namespace AlvaRix.Server
{
    class GetValueWebApiRequestPatternAbout : IGetValueWebApiRequestPattern
    {
        public bool Validate(string propertyName, Device device)
        {
            return propertyName.Contains("property/about");
        }

        public string Result(string propertyName, Device device)
        {
            return JsonConvert.SerializeObject(new DeviceInformation(device));
        }
    }
}
