/*
 * Rewrites a memo's current parameter from an encoded string when the memo's id matches, turning
 * each pattern match into one byte, decoding those bytes as text and HTML-encoding it.
 */
using AlvaRix.Utilities;
using AlvaRix.Domain;
using System.Linq;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        private static void TrySetMemo(dynamic jsonData, string id, string value)
        {
            // The members are resolved at runtime through dynamic, and when the id does not match
            // the memo is left unchanged.
            if (jsonData.Memo.Data.id == id)
            {
                byte[] setByte = AsciiPattern.Matches(value)
                    .Select(asciiChar => (byte)int.Parse(asciiChar.Value, NumberStyle))
                    .ToArray();
                var newValue = System.Web.HttpUtility.HtmlEncode(AsciiEncoding.GetString(setByte));
                jsonData.Memo.Param.Current = newValue;
            }
        }
    }
}
