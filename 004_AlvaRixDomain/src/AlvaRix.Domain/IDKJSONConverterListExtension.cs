/*
 * Extension helpers that build converters from a pattern and a fetcher, and that add, remove or
 * swap them by URL in a converter list.
 */
namespace AlvaRix.Domain;

internal static class IDKJSONConverterListExtension{
	public static void AddIDKJSONConverter(this List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern, ModelSeriesJSONFetcher modelSeriesJSONFetcher){
		list.Add(IDKJSONConverter.CreateFromIDKJSONConvertPattern(url, pattern, modelSeriesJSONFetcher.GetPortIndex, modelSeriesJSONFetcher.GetJson, pattern.PortTypeIndex));
	}
	/// <summary>
	/// Same as the first overload, except that the caller supplies the port index lookup instead of
	/// the fetcher's GetPortIndex.
	/// </summary>
	public static void AddIDKJSONConverter(this List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern, ModelSeriesJSONFetcher modelSeriesJSONFetcher, Func<string,string,int> getPortIndexMethod){
		list.Add(IDKJSONConverter.CreateFromIDKJSONConvertPattern(url, pattern, getPortIndexMethod, modelSeriesJSONFetcher.GetJson, pattern.PortTypeIndex));
	}
	public static void RemoveIDKJSONConverter(this List<IDKJSONConverter> list, string url){
		list.Remove(list.Find(item=>item.URL==url));
	}
	/// <summary>
	/// Only the first converter with that URL is removed, and the new one is appended at the end
	/// rather than at the old position. If duplicates remain, GetConverter's last-match rule still
	/// picks this one.
	/// </summary>
	public static void ReplaceIDKJSONConverter(this List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern, ModelSeriesJSONFetcher modelSeriesJSONFetcher){
		list.RemoveIDKJSONConverter(url);
		list.AddIDKJSONConverter(url, pattern, modelSeriesJSONFetcher);
	}
}
