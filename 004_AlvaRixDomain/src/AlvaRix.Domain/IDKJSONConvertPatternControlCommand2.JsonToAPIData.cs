/*
 * Turns one dynamic JSON control description into device API data: it reads the memo id and memo
 * value, hex-encodes the value, looks up the selected port's id, and passes these to the builder
 * for that port, wrapped in a one-element array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlvaRix.Domain
{
    /// <summary>
    /// JSON 변환용 명령
    /// </summary>
    internal partial class IDKJSONConvertPatternControlCommand2
    {

        #region Static Function

        /// <summary>
        /// JSON을 장비 제어 명령으로 변환 후 이 명령 배열 리턴
        /// </summary>
        /// <param name="ports">command에 해당하는 포트</param>
        /// <param name="jsonData">json object[]</param>
        /// <param name="getReplyCheckJsonFunc"></param>
        /// <returns>장비 제어 명령 배열</returns>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, Func<dynamic> getReplyCheckJsonFunc)
        {
            List<BRIVIRIOPropertyAPIData> brivirioPropertyAPIDataList = new();

            string current = jsonData.Memo.Data.id;

            string memo = jsonData.Memo.Param.Current.ToString();
            // ASCII encoding turns any non-ASCII character into '?' before hex conversion.
            byte[] memoBytes = System.Text.Encoding.ASCII.GetBytes(memo);
            // For example, memo "AB" gives bytes 0x41 0x42, then "41-42", then "4142".
            string hex = BitConverter.ToString(memoBytes).Replace("-", "");

            string port = jsonData.Port.Param.Current;
            // The port string is parsed as an index into Port.Data, so a non-numeric value throws
            // before any builder runs.
            string id = jsonData.Port.Data[int.Parse(port)].id;

            // Ports are compared as strings, so "00" falls through to the CEC branch.
            if (port == "0")
            {
                // Only the RS232/LAN builder receives the reply-check delegate.
                brivirioPropertyAPIDataList.Add(GetRS232CLANAPIData(
                    jsonData, current, hex, id, port, getReplyCheckJsonFunc));
            }
            else if (port == "1")
            {
                brivirioPropertyAPIDataList.Add(GetContactClosureAPIData(
                    jsonData, current, hex, id, port));
            }
            else
            {
                brivirioPropertyAPIDataList.Add(GetCECAPIData(
                    jsonData, current, hex, id, port));
            }

            return brivirioPropertyAPIDataList.ToArray();              
        }

        #endregion
    }
}
