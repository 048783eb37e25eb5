/*
 * Lists the hosts in an IPv4 range that answer a ping. Both bounds are converted to numbers. Each
 * number in between is turned back into dotted form and pinged in turn on a thread-pool task, and
 * responders are collected in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// LAN接続機器の検索を行います。
    /// </summary>
    public static  class DeviceSearcher
    {
        /// <summary>
        /// 指定した終始間のIPアドレスをPing送信を行い、応答を返してきたものを列挙します。
        /// </summary>
        public static async System.Threading.Tasks.Task<List<string>> Search(string startHostName, string lastHostName)
        {
            var startValue = IPAddressConverter.HostNameToValue(startHostName);
            var lastValue = IPAddressConverter.HostNameToValue(lastHostName);

            return await Search(startValue, lastValue); 
        }

        /// <summary>
        /// 指定した終始間のIPアドレスをPing通信を行い、応答を返してきたものを列挙します。
        /// </summary>
        public static Task<List<string>> Search(long startValue, long lastValue) 
        {
            // This check runs before Task.Run, so this overload throws straight to its caller.
            // Through the async string overload, the same exception surfaces when the task is
            // awaited.
            if(lastValue < startValue) 
                throw new ArgumentException();

            return System.Threading.Tasks.Task.Run(() => {

                List<string> devices = new List<string>();

                Console.WriteLine("Start:" + IPAddressConverter.ValueToHostName(startValue));
                Console.WriteLine("Last:" + IPAddressConverter.ValueToHostName(lastValue));

                // Pings run one at a time with a 500 ms timeout each, so 100 silent hosts take
                // about 50 seconds.
                for (var i = startValue; i <= lastValue; i++)
                {
                    var str = IPAddressConverter.ValueToHostName(i);
                    if (PingSearcher.SendPing(str))
                    {
                        devices.Add(str);
                    }
                }

                return devices;
            });     
        }   
    }
}
