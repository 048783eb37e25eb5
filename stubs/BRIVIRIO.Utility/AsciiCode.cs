// Stand-in for the maker's BRIVIRIO.Utility library (not available): written from its callers in this project.
using System.Text.RegularExpressions;

namespace BRIVIRIO.Utility
{
    /// <summary>
    /// Hexadecimal codes of ASCII text.
    /// </summary>
    public static class AsciiCode
    {
        /// <summary>
        /// Whether the text is one byte written as two hexadecimal digits.
        /// </summary>
        public static bool IsHexString(string text)
        {
            return Regex.IsMatch(text, "^[0-9A-Fa-f]{2}$");
        }

        /// <summary>
        /// The hexadecimal codes of the text's characters; a hexadecimal byte stays as it is.
        /// </summary>
        public static string ToHexString(string text)
        {
            if (IsHexString(text)) return text.ToUpperInvariant();
            return string.Concat(text.Select(s => ((int)s).ToString("X2")));
        }
    }
}
