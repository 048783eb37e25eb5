/*
 * Turns a dynamic JSON object into a one-element array of property API data, picking one of three
 * builders by the port value read from Port.Param.Current.
 */
using BRIVIRIO;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand
    {
        static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData, Func<dynamic> getReplyCheckJsonFunc)
        {
            List<BRIVIRIOPropertyAPIData> result = new List<BRIVIRIOPropertyAPIData>();
            string baudRate = jsonData.Memo.Data.id;
            // Memo.Param.Current is ASCII-encoded and written as two-digit uppercase hex per byte,
            // so "AB" becomes "4142".
            byte[] parityBytes = Encoding.ASCII.GetBytes(jsonData.Memo.Param.Current.ToString());
            var parity = string.Join("", parityBytes.Select(s => string.Format("{0:X2}", s)));
            string portNo = jsonData.Port.Param.Current;
            // portNo must parse as an integer to index Port.Data, otherwise int.Parse throws.
            string id = jsonData.Port.Data[int.Parse(portNo)].id;

            switch (portNo)
            {
                // Only port "0" gets the reply-check callback, and any value other than "0" or "1"
                // falls through to the CEC builder.
                case "0":
                    result.Add(GetRS232CLANAPIData(jsonData, baudRate, parity, id, portNo, getReplyCheckJsonFunc));
                    break;
                case "1":
                    result.Add(GetContactClosureAPIData(jsonData, baudRate, parity, id, portNo));
                    break;
                default:
                    result.Add(GetCECAPIData(jsonData, baudRate, parity, id, portNo));
                    break;
            }
            // Each path adds exactly one entry.
            return result.ToArray();
        }
    }
}
