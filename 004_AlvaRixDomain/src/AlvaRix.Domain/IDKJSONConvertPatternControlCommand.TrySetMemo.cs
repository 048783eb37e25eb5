/*
 * Turns numeric character codes in a string into HTML-encoded text and stores it in the memo's
 * current parameter, but only when the memo id matches.
 */
using AlvaRix.Utilities;
using System.Linq;
using AlvaRix.Domain;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand
    {
        private static void TrySetMemo(dynamic jsonData, string id, string value)
        {
            if (!(jsonData.Memo.Data.id == id))
            {
                return;
            }

            // Each match is parsed with NumberStyle and cast to one byte.
            byte[] bytes = AsciiPattern.Matches(value)
                .Select(asciiChar => (byte)int.Parse(asciiChar.Value, NumberStyle))
                .ToArray();

            var asciiToString = System.Web.HttpUtility.HtmlEncode(AsciiEncoding.GetString(bytes));
            jsonData.Memo.Param.Current = asciiToString;
        }
    }
}
