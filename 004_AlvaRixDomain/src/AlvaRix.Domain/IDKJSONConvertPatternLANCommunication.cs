namespace AlvaRix.Domain
{ 
    //This is not the Interface, but the connection between the API
    //and the third party modules.
    internal partial class IDKJSONConvertPatternLANCommunication
    {
        /// <summary>
        /// Each call builds a new pattern; nothing is cached or shared between callers.
        /// </summary>
        public static IDKJSONConvertPattern Create()
        {
            // Positional order matters: the value-to-JSON converter goes first, JSON-to-API
            // second.
            return new IDKJSONConvertPattern(
                (jsonData, portIndex, propertyData) => CurrenValueToJSON(jsonData, portIndex, propertyData),
                (ports, jsonData) => JsonToAPIData(ports, jsonData));
        }
    }
}
