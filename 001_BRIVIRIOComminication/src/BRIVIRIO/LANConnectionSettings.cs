/*
 * Holds a LAN host and port, formats them as [LAN],host,port, and parses text in that same form
 * back into settings.
 */
using System;

namespace BRIVIRIO
{
    /// <summary>
    /// LAN接続設定を表します。
    /// </summary>
    public class LANConnectionSettings
    {     
        /// <summary>
        /// ホスト名を設定、取得します。
        /// </summary>
        public string HostName { get; private set; } = "192.168.1.199";
        /// <summary>
        /// ポートナンバーを設定、取得します。
        /// </summary>
        public int PortNumber { get; private set; } = 1100;

        /// <summary>
        /// 引数を使用して、LANの接続設定のインスタンスを初期化します。
        /// </summary>
        public LANConnectionSettings(string hostName, int portNumber) 
        {
            HostName = hostName;
            PortNumber = portNumber;
        }

        public override string ToString()
        {
            return $"[LAN],{ HostName},{PortNumber}";
        }

        /// <summary>
        /// 指定した文字列を引数にてインスタンスを初期化します。
        /// </summary>
        /// <param name="text">[LAN],ip,port型の文字列</param>
        public static LANConnectionSettings Parse(string text)
        {
            // The fields match ToString. Field 0 holds the [LAN] tag and is not checked. Fewer
            // than three fields throw IndexOutOfRangeException, and a port that is not numeric
            // throws FormatException.
            string[] args = text.Split(',');

            string hostName = args[1];
            int portNumber = int.Parse(args[2]);

            return new LANConnectionSettings(hostName, portNumber);
        }
    }
}
