/*
 * Builds API data entries from a dynamic JSON object for each given port name. Each port adds five
 * entries in a fixed order: mode, remote IP address, PJLink, remote port number and PJLink
 * password. Every value is read from the Param element at the port's index, so each Param array
 * must be at least as long as ports.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    /// <summary>
    /// JSONファイルから必要な情報を取得する。
    /// </summary>
    partial class IDKJSONConvertPatternLANCommunication
    {
        /// <summary>
        /// JSONオブジェクト
        /// JSONオブジェクトからポートごとのAPIデータを作成する。
        /// </summary>
        /// <param name="ports">ポート名</param>
        /// <param name="jsonData">JSONオブジェクト</param>
        /// <returns></returns>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData)
        {
            // データ一時格納
            var tmp = new List<BRIVIRIOPropertyAPIData>();

            // The index i ties the port name to Param[i], so ports must be in the same order as
            // the Param arrays.
            for (int i = 0; i < ports.Length; i++)
            {
                var key = ports[i];

                // Current holds a Data index as a string; "2" selects Data[2].id, and a
                // non-numeric value makes int.Parse throw.
                string value = jsonData.Mode.Param[i].Current;
                string id = jsonData.Mode.Data[int.Parse(value)].id;
                tmp.Add(new BRIVIRIOPropertyAPIData(id, value, key, false));

                // The four ids, one per address octet, are read again on every iteration; Data
                // needs at least four elements.
                string ipAddress1 = jsonData.RemoteIpAdress.Data[0].id;
                string ipAddress2 = jsonData.RemoteIpAdress.Data[1].id;
                string ipAddress3 = jsonData.RemoteIpAdress.Data[2].id;
                string ipAddress4 = jsonData.RemoteIpAdress.Data[3].id;
                var ipAddress = new[] { ipAddress1, ipAddress2, ipAddress3, ipAddress4 };
                string ipAddressValue1 = jsonData.RemoteIpAdress.Param[i].Current.ip[0];
                string ipAddressValue2 = jsonData.RemoteIpAdress.Param[i].Current.ip[1];
                string ipAddressValue3 = jsonData.RemoteIpAdress.Param[i].Current.ip[2];
                string ipAddressValue4 = jsonData.RemoteIpAdress.Param[i].Current.ip[3];
                var ipAddressValue = new[] { ipAddressValue1, ipAddressValue2, ipAddressValue3, ipAddressValue4 };
                tmp.Add(new BRIVIRIOPropertyAPIData(ipAddress, ipAddressValue, key, false));

                string pjLinkValue = jsonData.PjLink.Param[i].Current;
                string pjLink = jsonData.PjLink.Data[int.Parse(pjLinkValue)].id;
                tmp.Add(new BRIVIRIOPropertyAPIData(pjLink, pjLinkValue, key, false));

                // Only the first Data id is used, for every port.
                string remotePortNumber = jsonData.RemotePortNumber.Data[0].id;
                string remotePortNumberValue = jsonData.RemotePortNumber.Param[i].Current;
                tmp.Add(new BRIVIRIOPropertyAPIData(remotePortNumber, remotePortNumberValue, key, false));

                string pjLinkPassWord = jsonData.PjLinkPassWord.Data[0].id;
                string pjLinkPassWordValue = jsonData.PjLinkPassWord.Param[i].Current;
                var pjLinkPassWordByte = Encoding.ASCII.GetBytes(pjLinkPassWordValue);
                // Turns the password into two-digit uppercase hex per ASCII byte, so "ab" becomes
                // "6162"; non-ASCII characters encode as 3F.
                string pjLinkPassWordValueHex = string.Join("", pjLinkPassWordByte.Select(s => string.Format("{0:X2}", (int)s)));
                tmp.Add(new BRIVIRIOPropertyAPIData(pjLinkPassWord, pjLinkPassWordValueHex, key, false));
            }

            // Empty ports yields an empty array.
            return tmp.ToArray();
        }
    }
}
