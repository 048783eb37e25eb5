/*
 * Resolves port names to indices, link port groups to port numbers, and a property's ports for a
 * port type index.
 */
namespace AlvaRix.Domain
{
    public interface IPortJSONFetcher
    {
        int GetPortIndex(string url, string port);
        int GetPortIndexFromDirectPortPropertyName(string portPropertyName, string port);
        List<int[]> GetLinkPortNumber(List<string[]> linkPortsGroup, string url);
        string[] GetPorts(string propertyName, int portTypeIndex);
    }
}
