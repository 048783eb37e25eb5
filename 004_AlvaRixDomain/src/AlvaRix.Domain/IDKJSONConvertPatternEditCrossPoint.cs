/*
 * Builds IDKJSONConvertPattern instances that pair a to-JSON delegate with a to-API-data delegate,
 * in a general form and a video-window form.
 */
using System;
using System.Dynamic;

namespace AlvaRix.Domain
{
	partial class IDKJSONConvertPatternEditCrossPoint
	{
		public static IDKJSONConvertPattern Create()
		{
			Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> toJSONFunc = (jsonData, portIndex, propertyData) =>
			{
				// The port index is ignored.
				return CurrenValueToJSON(jsonData, propertyData);
			};

			Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> toAPIDataFunc = (ports, jsonData) =>
			{
				// The ports array is ignored; the null-forgiving operator adds no runtime null
				// check.
				return JsonToAPIData(jsonData)!;
			};

			return new(toJSONFunc, toAPIDataFunc);
		}

		public static IDKJSONConvertPattern CreateVideoWindow()
		{
			Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> toJSONFunc = (jsonData, portIndex, propertyData) =>
            {
	            return CurrenValueToJSONVideoWindow(jsonData, propertyData);
            };

			Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> toAPIDataFunc = (ports, jsonData) =>
            {
	            // Same shape as Create, with the video-window conversions.
	            return JsonToAPIDataVideoWindow(jsonData)!;
            };

			return new(toJSONFunc, toAPIDataFunc);
		}
	}
}
