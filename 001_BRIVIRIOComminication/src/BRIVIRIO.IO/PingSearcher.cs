/*
 * Sends one ICMP echo with a 500 ms timeout and reports whether it succeeded. The outcome of each
 * ping is written to the trace listeners.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// PingPacketの送信を行います。
    /// </summary>
    public static class PingSearcher
    {
        /// <summary>
        /// 指定したIPアドレスに対してPingPacketの送信します。
        /// </summary>
        /// <param name="hostName">送信先のIPアドレス</param>
        /// <returns>応答する場合はtrue</returns>
        public static bool SendPing(string hostName)
        {
            try
            {
                // This ArgumentNullException is not a PingException, so a null host reaches the
                // caller instead of returning false.
                if (hostName is null) throw new ArgumentNullException();
                var ping = new Ping();

                var reply = ping.Send(hostName, 500);


                if (reply.Status == IPStatus.Success)
                {
                    System.Diagnostics.Trace.WriteLine(hostName + ":○");
                    return true;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(hostName + ":×");
                    return false;
                }
            }
            catch(PingException ex)
            {
                // A PingException, for example for a name that cannot be resolved, counts as no
                // reply.
                return false;
            }
        }
    }
}
