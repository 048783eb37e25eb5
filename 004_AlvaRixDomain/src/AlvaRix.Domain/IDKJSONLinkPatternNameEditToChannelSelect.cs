/*
 * Builds a link pattern whose callback renames the target's input and output entries from the
 * base's consecutive Param Current values, inputs first, and returns the target.
 */
using AlvaRix.Utilities;

using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Net.WebSockets;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using System.Xml.XPath;

using AngleSharp.Common;
using AngleSharp.Css.Dom;
using AngleSharp.Dom;
using AngleSharp.Html;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using AngleSharp.Text;

using BRIVIRIOFlux;



using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternNameEditToChannelSelect
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // Every input entry except the last is renamed; with 4 entries, inputCount is 3
                // and entries 0 to 2 take Param[0] to Param[2].
                int inputCount = (int)(targetJson.Input.Data.Count - 1);

                for (var j = 0; j <= inputCount - 1; j++)
                {
                    targetJson.Input.Data[j].name = baseJson.Param[j].Current;
                }

                // Integer division halves the output count; with 5 outputs and inputCount 3,
                // Data[0] and Data[2] take Param[3] and Param[4].
                int outputCount = (int)(targetJson.Output.Data.Count / 2);

                for (var j = 0; j <= outputCount - 1; j++)
                {
                    targetJson.Output.Data[j * 2].name = baseJson.Param[inputCount + j].Current;
                }

                // The target is changed in place and also returned.
                return targetJson;
            });
        }
    }
}
