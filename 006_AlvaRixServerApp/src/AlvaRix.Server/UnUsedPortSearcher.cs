/*
 * Finds the first port, from a start value upward, that no active TCP connection or listener uses
 * locally.
 */
using System.Net.NetworkInformation;

namespace AlvaRix.Server;
public class UnUsedPortSearcher
{
    private readonly int MaxPortNumber = 65535;
    public int Search(int start = 44300)
    {
        // Any start of 65535 or above throws, so 65535 itself is never returned.
        if (MaxPortNumber <= start)
        {
            throw new InvalidOperationException();
        }
        var usedPorts = GetUsedPorts();
        // Each step rereads the ports in use and recurses; with 44300 and 44301 taken, Search()
        // returns 44302.
        if (usedPorts.Contains(start))
        {
            start = start + 1;
            return Search(start);
        }
        return start;
    }
    private List<int> GetUsedPorts()
    {
        List<int> usedPorts = new List<int>();
        var ipProperties = IPGlobalProperties.GetIPGlobalProperties();
        var connections = ipProperties.GetActiveTcpConnections();
        foreach (var connection in connections)
        {
            usedPorts.Add(connection.LocalEndPoint.Port);
        }
        foreach (var listener in ipProperties.GetActiveTcpListeners())
        {
            usedPorts.Add(listener.Port);
        }
        return usedPorts;
    }
}
