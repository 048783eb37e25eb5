/*
 * Picks out the part of an initial-value string that applies to one item number. Text containing
 * "::" is read as a list of number ranges, each with its own value; any other text is returned
 * unchanged.
 */
using System;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ISettingItem2ConverterHelper
    {
        /// <summary>
        /// After every "::" is removed, the text is split on commas into "from-to:value" entries.
        /// The first entry whose range contains number, with both ends inclusive, wins. Example:
        /// "::1-4:10,5-8:20" with number 6 returns "20". A value therefore cannot contain a comma.
        /// When no entry matches, ArgumentException is thrown.
        /// </summary>
        public static string ExtractInitialValuePart(int number, string  value)
        {
            if (value.Contains("::"))
            {
                var ranges = value.Replace("::", "").Split(',');
                foreach (var range in ranges)
                {
                    var nos = range.Substring(0, range.IndexOf(":")).Split('-');
                    var fromNumber = int.Parse(nos[0]);
                    var toNumber = int.Parse(nos[1]);
                    if (number <= toNumber && fromNumber <= number)
                    {
                        return (range.Substring(range.IndexOf(":") + 1, range.Length - (range.IndexOf(":") + 1)));
                    }
                }
                throw new ArgumentException();
            }
            return (value);
        }
    }
}
