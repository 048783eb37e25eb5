/*
 * Holds two delegates that set up the current value in a dynamic JSON object. One takes a URL and
 * a port, and the other takes only a URL for all ports.
 */
namespace AlvaRix.Domain;

public class IDKJSONInitPattern {
    public Func<string, int, dynamic, dynamic> InitCurrentValueMethod { get; private set; }

    public Func<string, dynamic, dynamic> InitCurrentValueAllPortsMethod { get; private set; }

    public IDKJSONInitPattern(Func<string, int, dynamic, dynamic> initCurrentValueMethod, Func<string, dynamic, dynamic> initCurrentValueAllPortsMethod) {
        InitCurrentValueMethod = initCurrentValueMethod;
        InitCurrentValueAllPortsMethod = initCurrentValueAllPortsMethod;
    }
}
