using System.Globalization;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class VersionHelper
    {
        /// <summary>
        /// A firmware version as a number that orders versions: "3.01.04" is 3.0104, and "1.0.0" equals "1.0".
        /// </summary>
        public static double ConvertValue(string version)
        {
            var segments = version.Split('.');
            // Parts after the first dot are joined as decimals, so "3.01.04" parses as 3.0104; one
            // part parses unchanged.
            var text = segments.Length == 1 ? version : segments[0] + "." + string.Concat(segments.Skip(1));
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
