/*
 * Bundles the active connection type with both LAN and serial settings, and defines equality over
 * the settings that type selects. For RS232C, Equals compares the serial port and line parameters;
 * for any other type it compares host and port. Two instances that differ only in the unused
 * settings therefore compare equal.
 */
namespace BRIVIRIO.IO
{
    /// <summary>
    /// 接続に関する情報を表します。
    /// </summary>
    public class ConnectionSettings
    {
        /// <summary>
        /// 使用中の接続方式を取得します。
        /// </summary>
        public ConnectionType ConnectionType { get; private set; }

        /// <summary>
        /// 使用中のLAN接続設定を取得します。
        /// </summary>
        public LANConnectionSettings LANConnectionSettings { get; private set; }

        /// <summary>
        /// 使用中のRS接続設定を取得します。
        /// </summary>
        public RSConnectionSettings RSConnectionSettings { get; private set; }

        public ConnectionSettings( ConnectionType connectionType , 
            LANConnectionSettings lANConnectionSettings , 
            RSConnectionSettings rSConnectionSettings)
        {
            this.ConnectionType = connectionType;
            this.LANConnectionSettings = lANConnectionSettings;
            this.RSConnectionSettings = rSConnectionSettings;
        }

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type returns false here.
            if (!(obj is ConnectionSettings)) return false;

            var o = (ConnectionSettings)obj;

            if (this.ConnectionType != o.ConnectionType) return false;

            // The selected settings must be non-null on both instances, otherwise the member
            // access below throws NullReferenceException.
            if(this.ConnectionType == ConnectionType.RS232C)
            {
                var r = o.RSConnectionSettings;

                if (this.RSConnectionSettings.ComPort != r.ComPort) return false;
                if (this.RSConnectionSettings.Settings.BaudRate != r.Settings.BaudRate) return false;
                if (this.RSConnectionSettings.Settings.DataBits != r.Settings.DataBits) return false;
                if (this.RSConnectionSettings.Settings.Parity != r.Settings.Parity) return false;
                if (this.RSConnectionSettings.Settings.StopBits != r.Settings.StopBits) return false;
            }else
            {
                var l = o.LANConnectionSettings;

                if (this.LANConnectionSettings.HostName != l.HostName) return false;
                if (this.LANConnectionSettings.PortNumber != l.PortNumber) return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // A constant hash agrees with Equals, because equal instances always share it. The
            // cost is that all instances fall into the same hash bucket.
            return 1;
        }
    }

}
