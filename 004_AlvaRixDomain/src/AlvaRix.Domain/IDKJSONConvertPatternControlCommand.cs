/*
 * Builds a JSON conversion pattern by wrapping two static helpers of this partial class in
 * closures, so callers give the default JSON and the reply-check getter only once.
 */
using System;
using System.Dynamic;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand
    {
        /// <summary>
        /// Both arguments are captured, and getReplyCheckJsonFunc is passed to JsonToAPIData
        /// without being called here; that helper's result is cast to a property array, so any
        /// other type throws InvalidCastException.
        /// </summary>
        public static IDKJSONConvertPattern Create(
            Func<dynamic> getReplyCheckJsonFunc,
            dynamic defaultJson)
        {
            // CurrenValueToJSON
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> toJson = (jsonData, portIndex, propertyData) => { return CurrenValueToJSON(jsonData, portIndex, propertyData, defaultJson); };

            // JsonToAPIData
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> toPropeties = (ports, jsonData) => ((BRIVIRIOPropertyAPIData[])JsonToAPIData(ports, jsonData, getReplyCheckJsonFunc));

            return new IDKJSONConvertPattern(toJson, toPropeties, 0);
        }
    }
}
