/*
 * Holds a serial connection and a set of LAN settings, and sends each command over one of them
 * according to CurrentConnection. The LAN side owns no socket. Each access to LANConnection asks
 * the shared SocketPool for the entry matching the current host and port. Changing
 * LANConnectionSettings therefore sends later commands to a different pooled connection and leaves
 * the previous one in the pool untouched.
 */
using System;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// IDKコントローラとの接続情報を表します。
    /// </summary>
    public class BRIVIRIOConnection
    {
        /// <summary>
        /// RS232C接続設定を設定、取得します。
        /// </summary>
        private RSConnection RSConnection { get; set; }

        /// <summary>
        /// LAN接続設定を設定、取得します。
        /// </summary>
        private LANConnection LANConnection
        {
            get
            {
               // This lookup runs on every access. GetSocket adds a pool entry for an unseen host
               // and port pair, so even reading this property can grow the pool.
               return this.SocketPool.GetSocket(this.LANConnectionSettings.HostName, this.LANConnectionSettings.PortNumber);
            }
        }

        /// <summary>
        /// 現在の接続方式を設定、取得します。
        /// </summary>
        public ConnectionType CurrentConnection { get; set; }

        /// <summary>
        /// RS232C接続設定を設定、取得します。
        /// </summary>
        public RSConnectionSettings RSConnectionSettings
        {
            get
            {
                return new RSConnectionSettings( this.RSConnection.ComPortNo , this.RSConnection.Settings);
            }

            set
            {
                // Port and line settings are copied into the serial connection together. The
                // getter builds a new settings object from them on each read.
                this.RSConnection.ComPortNo = value.ComPort;
                this.RSConnection.Settings = value.Settings;
            }
        }

        /// <summary>
        /// LAN接続設定を設定、取得します。
        /// </summary>
        public LANConnectionSettings LANConnectionSettings { get; set; }

        private SocketPool SocketPool { get; set; }

        internal BRIVIRIOConnection(SocketPool socketPool)
        {
            this.RSConnection = new RSConnection();
            this.SocketPool = socketPool;

            // Every connection starts with the same fixed default host and port until
            // ChangeLANSetting or the property setter replaces them.
            this.LANConnectionSettings = new LANConnectionSettings("192.168.1.199", 1100);
        }

        /// <summary>
        /// ネットワーク接続設定を更新します。
        /// </summary>
        public void ChangeLANSetting(string hostName,int portNumber)
        {
            this.LANConnectionSettings = new LANConnectionSettings(hostName,portNumber);
        }

        /// <summary>
        /// IDKコマンドを通信を使用して、対象のIDKコントローラに送信します。
        /// </summary>
        /// <param name="brivirioCommand">送信するIDKコマンド</param>
        /// <returns>送受信の結果</returns>
        public MessageResult SendToUnit(string brivirioCommand)
        {
            MessageResult result = null;

            // Any value other than RS232C uses the LAN path. Both paths wait for a reply, with a 3
            // second receive timeout.
            if (this.CurrentConnection == ConnectionType.RS232C)
            {
                result = this.RSConnection.SendMessage(brivirioCommand, true, 3, true);              
            }
            else
            {
                result = this.LANConnection.SendMessage(brivirioCommand, true, 3, true);
            }

            return result;
        }

        public override string ToString()
        {
            // Formatting reads LANConnection through the pool, so calling ToString can also add a
            // pool entry.
            return $"[Current Connection],{Enum.GetName(typeof(ConnectionType), this.CurrentConnection)},{RSConnection.ToString()},{LANConnection.ToString()}";
        }
    }
}
