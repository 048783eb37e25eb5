/*
 * Fixes UTF-8 as the encoding for device property messages and counts a string's encoded byte
 * length.
 */
using System.Text;

namespace AlvaRix.Infrastructure
{
    internal static class BRIVIRIOPropertyEncording
    {
        public static Encoding GetEncoding()
        {
            return Encoding.UTF8;
        }

        public static int GetBytesLength(string data)
        {
            return GetEncoding().GetBytes(data).Length;
        }
    }
}
