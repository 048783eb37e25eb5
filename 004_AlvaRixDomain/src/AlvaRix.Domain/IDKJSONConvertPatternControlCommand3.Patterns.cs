/*
 * Static helpers shared across this partial class: two regexes, a hexadecimal number style and an
 * ASCII encoder.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand3
    {
        public IDKJSONConvertPatternControlCommand3()
        {
        }

        /// <summary>
        /// Unanchored and case-sensitive, so it finds any two uppercase letters or digits anywhere,
        /// including non-hex letters like "ZZ".
        /// </summary>
        private static Regex AsciiPattern { get; } = new Regex("[A-Z0-9]{2}");

        private static NumberStyles NumberStyle { get; } = NumberStyles.HexNumber;

        private static ASCIIEncoding AsciiEncoding { get; } = new ASCIIEncoding();

        /// <summary>
        /// Matches each segment ending in an underscore, so "AB_CD" yields only "AB_"; a final
        /// segment without an underscore is not matched.
        /// </summary>
        private static Regex CECPattern { get; } = new Regex("[^_]+_");
    }
}
