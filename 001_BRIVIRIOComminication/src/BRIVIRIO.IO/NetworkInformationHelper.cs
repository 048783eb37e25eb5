/*
 * Picks the first network interface that is up and is neither loopback nor tunnel, in the order
 * the system lists them, and returns its IP properties.
 */
using System.Net.NetworkInformation;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// NetWork情報を提供するヘルパークラスです。
    /// </summary>
    public class NetworkInformationHelper
    {
        /// <summary>
        /// 接続中のローカルエリアネットワークインターフェイスの情報を取得します。
        /// </summary>
        /// <returns>ローカルエリアネットワークインターフェイスの情報</returns>
        public static IPInterfaceProperties GetConnectingIPInterfacePropertiesFirst()
        {
            IPInterfaceProperties properties = null;

            foreach (var n in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (n.OperationalStatus == OperationalStatus.Up 
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback 
                    && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {    
                    properties = n.GetIPProperties();
                    break;
                }
            }          

            // The result is null when no interface qualifies, for example when every adapter is
            // disconnected, so callers must check it.
            return properties;
        }
    }
}
