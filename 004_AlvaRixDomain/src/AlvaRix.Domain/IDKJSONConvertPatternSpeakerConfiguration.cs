using System;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Provides methods for performing conversion and validation of speaker configuration values between JSON and API data.
    /// </summary>
    internal partial class IDKJSONConvertPatternSpeakerConfiguration
    {
        /// <summary>
        /// Creates a new instance of type <see cref="IDKJSONConvertPattern"/>.
        /// </summary>

        public static IDKJSONConvertPattern Create()
        {
            // The lambdas declare dynamic parameters, so the calls to CurrenValueToJSON and
            // JsonToAPIData bind at run time.
            Func<object, int, BRIVIRIOPropertyAPIData, object> currentValueToJson = new Func<object, int, BRIVIRIOPropertyAPIData, object>((dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
            {
                return CurrenValueToJSON(jsonData, portIndex, propertyData);
            });

            Func<string[], object, BRIVIRIOPropertyAPIData[]> jsonToPropertyAPIData = new Func<string[], object, BRIVIRIOPropertyAPIData[]>((string[] ports, dynamic jsonData) =>
            {
                return JsonToAPIData(ports, jsonData);
            });

            // Unlike most patterns here, no port type index is passed.
            return new IDKJSONConvertPattern(currentValueToJson, jsonToPropertyAPIData);
        }
    }
}
