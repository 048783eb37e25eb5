/*
 * Routes each conversion to the converter registered for a URL, and returns null when no converter
 * has that URL. The list passed in is kept as is and is what enumeration walks.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain;

public class IDKJSONConverterGroup:IEnumerable<IDKJSONConverter>{
	List<IDKJSONConverter> Converters{get;set;}

	public IDKJSONConverterGroup(List<IDKJSONConverter> list){
		this.Converters = list;
	}

	public object CurrentValueToJSON(string url, string[] command_id, string[] currentValue, string port){
		var converter = this.GetConverter(url);
		if(converter == null)return null;
		return converter.CurrentValueToJSON(command_id, currentValue, port);
	}

	public BRIVIRIOPropertyAPIData JSONToCurrentValue(string url, string[] ports, object json){
		var converter = this.GetConverter(url);
		if(converter == null)return null;
		// The json object is cast to dynamic, so the converter's overload is chosen at run time.
		return converter.JSONToCurrentValue(ports, (dynamic)json);
	}

	/// <summary>
	/// The loop does not stop at a match, so when several converters share a URL the last one in
	/// the list wins; null means none matched.
	/// </summary>
	public IDKJSONConverter GetConverter(string url){
		IDKJSONConverter converter = null;
		foreach(var c in Converters){
			if(c.URL!=url)continue;
			converter = c;
		}
		return converter;
	}

	List<IDKJSONConverter> GetConverters(string url){
		var converters = new List<IDKJSONConverter>();
		foreach(var c in Converters){
			if(c.URL!=url)continue;
			converters.Add(c);
		}
		return converters;
	}
	public IEnumerator<IDKJSONConverter> GetEnumerator()
	{
		return ((IEnumerable<IDKJSONConverter>)Converters).GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return ((System.Collections.IEnumerable)Converters).GetEnumerator();
	}
}
