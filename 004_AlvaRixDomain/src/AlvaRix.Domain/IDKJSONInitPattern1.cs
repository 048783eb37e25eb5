/*
 * Builds an IDKJSONInitPattern whose two delegates ignore the URL and port, write the same value
 * into the JSON, and return the same object.
 */
namespace AlvaRix.Domain;

internal class IDKJSONInitPattern1 {
    public static IDKJSONInitPattern Create(int index = 0) {
        // Param[0]の現在値を初期値で初期化
        dynamic InitCurrentValueMethod(string url, int port, dynamic json) {
            // Both local functions capture index, so Create(3) makes every call write 3, and
            // Create() writes 0.
            json.Param[0].Current = index;
            return json;
        }

        dynamic InitCurrentValueAllPortsMethod(string url, dynamic json) {
            json.Param[0].Current = index;
            return json;
        }

        return new IDKJSONInitPattern(InitCurrentValueMethod, InitCurrentValueAllPortsMethod);
    }
}
