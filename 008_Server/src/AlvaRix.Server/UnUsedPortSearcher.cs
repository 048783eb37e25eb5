/*
 * Finds the first port at or above start that no active TCP connection uses as its local port and
 * no TCP listener holds. It steps up one port at a time by recursion and rereads the system tables
 * on each step. It throws InvalidOperationException once start reaches 65535, so 65535 itself is
 * never returned.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace AlvaRix.Server
{
    public class UnUsedPortSearcher
    {
        readonly int MaxPortNumber = 65535;

        public int Search(int start = 44300)
        {
            if (MaxPortNumber <= start)
            {
                throw new System.InvalidOperationException();
            }

            var usedPortList = GetUsedPorts();
            // For example, if 44300 and 44301 are taken, Search() recurses twice and returns
            // 44302.
            if (usedPortList.Contains(start))
            {
                start = start + 1;
                return Search(start);
            }
            return start;

        }

        private List<int> GetUsedPorts()
        {
            var usedPortList = new List<int>();
            var ipPropertys = IPGlobalProperties.GetIPGlobalProperties();
            foreach (TcpConnectionInformation info in ipPropertys.GetActiveTcpConnections())
            {
                usedPortList.Add(info.LocalEndPoint.Port);
            }
            foreach (var endPoint in ipPropertys.GetActiveTcpListeners())
            {
                usedPortList.Add(endPoint.Port);
            }
            return usedPortList;
        }
    }
}
