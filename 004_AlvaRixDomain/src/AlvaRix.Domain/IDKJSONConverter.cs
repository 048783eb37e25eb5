/*
 * Converts between device property data and JSON for one URL by delegating to injected functions.
 * CurrentValueToJSON looks up a port index, wraps the ids, values and port in a
 * BRIVIRIOPropertyAPIData, fetches the JSON for the URL and passes all three to the conversion
 * function. JSONToCurrentValue passes the ports and the JSON straight to the reverse function.
 * CreateFromIDKJSONConvertPattern takes both conversion functions from a pattern object.
 */
namespace AlvaRix.Domain
{
	public class IDKJSONConverter
	{
		#region プロパティ
		public string URL { get; private set; }
		private Func<object, int, BRIVIRIOPropertyAPIData, object> CurrentValueToJSONMethod { get; set; }
		private Func<string[], object, BRIVIRIOPropertyAPIData[]> JSONToAPIDataMethod { get; set; }
		private Func<string, string, int> GetPortIndexMethod { get; set; }
		private Func<string, object> GetJSONMethod { get; set; }
		public int PortTypeIndex { get; set; }
		#endregion
		#region コンストラクター
		public IDKJSONConverter(
			string url,
			Func<object, int, BRIVIRIOPropertyAPIData, object> currentValueToJSONMethod,
			Func<string[], object, BRIVIRIOPropertyAPIData[]> jsonToCurrentValuesMethod,
			Func<string, string, int> getPortIndexMethod,
			Func<string, object> getJSONMethod,
			int portTypeIndex)
		{
			URL = url;
			CurrentValueToJSONMethod = currentValueToJSONMethod;
			JSONToAPIDataMethod = jsonToCurrentValuesMethod;
			GetPortIndexMethod = getPortIndexMethod;
			GetJSONMethod = getJSONMethod;
			PortTypeIndex = portTypeIndex;
		}
		#endregion
		#region 静的メソッド
		public static IDKJSONConverter CreateFromIDKJSONConvertPattern(
			string url,
			IDKJSONConvertPattern pattern,
			Func<string, string, int> getPortIndexMethod,
			Func<string, object> getJsonMethod,
			int portTypeIndex)
		{
			return new IDKJSONConverter(url, pattern.CurrentValueToJSONMethod,
				pattern.JSONToAPIDataMethod, getPortIndexMethod, getJsonMethod, portTypeIndex);
		}
		#endregion
		#region インスタンスメソッド
		public object CurrentValueToJSON(string[] command_id, string[] currentValue, string port)
		{
			// The port index is looked up with the URL stored on the instance.
			int portType = GetPortIndex(URL, port);
			var data = new BRIVIRIOPropertyAPIData(command_id, currentValue, port);

			// GetJSONMethod is called on every conversion, so the JSON is fetched again each time.
			return CurrentValueToJSONMethod(GetJSONMethod(URL), portType, data);
		}


		public BRIVIRIOPropertyAPIData[] JSONToCurrentValue(string[] ports, object json)
		{
			return JSONToAPIDataMethod(ports, json);
		}

		public int GetPortIndex(string url, string port)
		{
			return GetPortIndexMethod(url, port);
		}
		#endregion
	}
}
