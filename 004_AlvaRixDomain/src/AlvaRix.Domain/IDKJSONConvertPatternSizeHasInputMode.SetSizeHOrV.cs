#pragma warning disable 1591

namespace AlvaRix.Domain
{
	using System;
	using Utilities;

	internal partial class IDKJSONConvertPatternSizeHasInputMode
	{
		private static void SetSizeHOrV(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData, int scale, Func<int, ResolutionPixel> getResolutionFunc, dynamic? inputModeJson, out int differenceValue)
		{
			var dotValueConverter = new DotValueConverter(scale, getResolutionFunc);
			int function = inputModeJson.Param[portIndex].Current;
			// Uses Number[0] when its id matches the first command id, otherwise Number[1]; this
			// choice is also passed on as a flag.
			int offset = jsonData.Number[0].Data.id == propertyData.Command_id[0] ? 0 : 1;
			var paramData = jsonData.Number[offset].Param[portIndex];

			if (function == 0)
			{
				string stringValue = propertyData.CurrentValue[0]; // Percent type in UI is a string value. example: "100%"

				//Do not use double. If an error occurs in the conversion result value, the screen may not be drawn.
				int currentValue = dotValueConverter.PercentValueToJsonValue(stringValue); // Integer value. example: 4096
				// Take the difference before overwriting Current, or it would always be zero.
				differenceValue = currentValue - (int)paramData.Current;
				paramData.Current = currentValue;
			}
			else
			{
				// Dot mode reads the second entry; int.Parse throws on non-numeric text.
				int currentValue = int.Parse(propertyData.CurrentValue[1]);
				int convertedValue = dotValueConverter.DotValueToJsonValue(currentValue, portIndex, offset != 0);
				differenceValue = convertedValue - (int)paramData.Current;
				paramData.Current = convertedValue;
			}
		}
	}
}
