/*
 * Turns dynamic command JSON into API property data by reading the memo and selected port, then
 * handing them to one builder chosen by the port value.
 */
#nullable disable
using System.Text;
using System.Reflection.Metadata.Ecma335;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, Func<dynamic> getReplyCheckJsonFunc)
        {
            List<BRIVIRIOPropertyAPIData> brivirioPropertyAPIs = new List<BRIVIRIOPropertyAPIData>();
            string memoID = jsonData.Memo.Data.id;
            // Each character of the memo value becomes two uppercase hex digits, so "AB" yields
            // "4142".
            string memoCurrentValue = string.Join("", ((byte[])Encoding.ASCII.GetBytes(jsonData.Memo.Param.Current.ToString())).Select(s => $"{s:X2}"));
            string port = jsonData.Port.Param.Current;
            // The port value doubles as an index into Port.Data, so non-numeric text throws here.
            string portId = jsonData.Port.Data[int.Parse(port)].id;
            // Only port "0" gets the reply-check callback, and any value other than "0" or "1"
            // falls through to CEC.
            if (port == "0")
            {
                brivirioPropertyAPIs.Add(GetRS232CLANAPIData(jsonData, memoID, memoCurrentValue, portId, port, getReplyCheckJsonFunc));
            }
            else if (port == "1")
            {
                brivirioPropertyAPIs.Add(GetContactClosureAPIData(jsonData, memoID, memoCurrentValue, portId, port));
                
            }
            else
            {
                brivirioPropertyAPIs.Add(GetCECAPIData(jsonData, memoID, memoCurrentValue, portId, port));
            }
            // The array always holds exactly one element.
            return brivirioPropertyAPIs.ToArray();
        }
    }
}
