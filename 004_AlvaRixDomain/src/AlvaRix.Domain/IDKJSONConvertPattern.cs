/*
 * Bundles a delegate that turns a current value into JSON, a delegate that turns JSON back into
 * API data, and a port type index, all fixed at construction.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

public class IDKJSONConvertPattern{
	public Func<dynamic,int,BRIVIRIOPropertyAPIData,dynamic> CurrentValueToJSONMethod{get;private set;}
	public Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> JSONToAPIDataMethod{get;private set;}
	public int PortTypeIndex{get;private set;}

	/// <summary>
	/// When the caller omits portTypeIndex, it defaults to 0.
	/// </summary>
	public IDKJSONConvertPattern(Func<dynamic,int,BRIVIRIOPropertyAPIData,dynamic> currentValueToJSONMethod, Func<string[],dynamic,BRIVIRIOPropertyAPIData[]> jsonToAPIDataMethod, int portTypeIndex=0){
		this.CurrentValueToJSONMethod = currentValueToJSONMethod;
		this.JSONToAPIDataMethod = jsonToAPIDataMethod;
		this.PortTypeIndex = portTypeIndex;
	}
}
