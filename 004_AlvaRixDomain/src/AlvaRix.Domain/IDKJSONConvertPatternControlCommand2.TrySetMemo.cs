/*
 * Decodes a value written as numeric character codes into ASCII text, HTML-encodes it, and stores
 * it as the memo's current parameter, but only when the given id matches the memo data id.
 */
using AlvaRix.Utilities;
using System.Linq;
using System.Text;
using System.Web;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand2
    {
        static void TrySetMemo (dynamic jsonData, string id, string value)
        {
            var isGrid = jsonData.Memo.Data.id == id;
            
            if (!isGrid)
            {
                return;
            }
            
            // Each AsciiPattern match is parsed with NumberStyle into one byte, in match order.
            var asciiBytes = AsciiPattern
                .Matches(value)
                .Select(asciiChar => (byte)int.Parse(asciiChar.Value, NumberStyle))
                .ToArray();
            var convertedValue = AsciiEncoding.GetString(asciiBytes);
            // The decoded text is escaped before storing, so a decoded "<" is kept as "&lt;".
            var filteredValue = HttpUtility.HtmlEncode(convertedValue);

            jsonData.Memo.Param.Current = filteredValue;
        }

    }
}
