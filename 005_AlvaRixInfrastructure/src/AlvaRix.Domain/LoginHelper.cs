/*
 * Turns a password into lowercase hexadecimal character codes joined without separators.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    public static class LoginHelper
    {
        public static string FormatPassword(string password)
        {
            Regex rx = new Regex("[A-Za-z0-9]{2}");

            rx.Matches(password);

            // Each character code is written as unpadded hex, so "ab" gives "61" and "62", joined
            // into "6162".
            var after = password.Select((char asciiChar) => (int)asciiChar)
            .Select((int asciiValue) => asciiValue.ToString("x")).ToArray();

            var encord = new ASCIIEncoding();

            return string.Join("", after);
        }
    }
}
