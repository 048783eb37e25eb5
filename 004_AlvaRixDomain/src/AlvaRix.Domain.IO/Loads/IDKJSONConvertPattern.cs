using AlvaRix.Utilities;

namespace AlvaRix.Domain;

public class IDKJSONConvertPattern{
	public Func<object,int,BRIVIRIOPropertyAPIData,object> CurrentValueToJSONMethod{get;private set;}
	public Func<string[], object, BRIVIRIOPropertyAPIData[]> JSONToAPIDataMethod{get;private set;}
	public int PortTypeIndex{get;private set;}

	public IDKJSONConvertPattern(Func<object,int,BRIVIRIOPropertyAPIData,object> currentValueToJSONMethod, Func<string[],object,BRIVIRIOPropertyAPIData[]> jsonToAPIDataMethod, int portTypeIndex=0){
		this.CurrentValueToJSONMethod = currentValueToJSONMethod;
		this.JSONToAPIDataMethod = jsonToAPIDataMethod;
		this.PortTypeIndex = portTypeIndex;
	}
}
