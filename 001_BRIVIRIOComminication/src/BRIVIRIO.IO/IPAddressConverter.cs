/*
 * Converts IPv4 addresses between dotted text and numeric values so that a range can be walked
 * with a counter, and checks dotted text. HostNameToValue and ValueToHostName reverse each other
 * for values from 0 to 4294967295. GetHostNames uses both to list every address between two
 * bounds, inclusive. IsIPv4 and IsSameSegment work on the text alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// IPAddressの表記を変換します。
    /// </summary>
    public static class IPAddressConverter
    {
        /// <summary>
        /// IPアドレスをlong型に変換します。
        /// </summary>
        /// <param name="hostName">ipAddress</param>
        public static long HostNameToValue(string hostName)
        {
            // GetAddressBytes puts the most significant byte first. Reversing it lets the
            // BitConverter read below put the first octet highest on little-endian hardware.
            var segments = IPAddress.Parse(hostName).GetAddressBytes().Reverse().ToArray();

            var fullSegmentSize = new byte[8];
            // Only a 4-byte IPv4 address fits this 8-byte buffer; the 16 bytes of an IPv6 address
            // make Array.Copy throw. The zero padding clears the upper four bytes, so the result
            // is never negative.
            Array.Copy(segments, fullSegmentSize, segments.Length);

            var value = BitConverter.ToInt64(fullSegmentSize, 0);

            return value;
        }

        /// <summary>
        /// long型をIPアドレス型の文字列に変換します。
        /// </summary>
        /// <param name="value">ipAddressのlong型</param>
        public static string ValueToHostName(long value)
        {
            // Peels off base-256 digits from the top. For a value of 258, the first two segments
            // are 0, 258 / 256 gives 1, and the remainder is 2. The value is not range-checked, so
            // anything above 4294967295 yields a first segment over 255.
            int segment10 = Convert.ToInt32(Math.Floor(value / Math.Pow(256, 3)));
            double mod = value - segment10 * Math.Pow(256, 3);


            int segment100 = Convert.ToInt32(Math.Floor(mod / Math.Pow(256, 2)));
            mod = mod - segment100 * Math.Pow(256, 2);


            int segment1000 = Convert.ToInt32(Math.Floor(mod / Math.Pow(256, 1)));
            int segment10000 = Convert.ToInt32(Math.Floor(mod - Math.Pow(256, 1) * segment1000));

            var str = $"{segment10}.{segment100}.{segment1000}.{segment10000}";

            return str;
        }

        /// <summary>
        /// 指定した文字列終始間のホスト名を列挙します。
        /// </summary>
        /// <param name="startHostName">ipAddress</param>
        /// <param name="lastHostName">ipAddress</param>
        public static List<string> GetHostNames(string startHostName, string lastHostName)
        {
            var startValue = HostNameToValue(startHostName);
            var lastValue = HostNameToValue(lastHostName);

            var hostNames = new List<string>();

            // If the start value is above the end value, the loop does not run and the list is
            // empty.
            for(var i = startValue; i <= lastValue; i++)
            {
                var str = ValueToHostName(i);
                hostNames.Add(str);
            }

            return hostNames;
        }

        /// <summary>
        /// 対象のアドレスがIPv4のものか判定します。
        /// </summary>
        /// <param name="hostName">IPアドレス</param>
        /// <returns>対象のアドレスがIPv4のものならtrue</returns>
        public static bool IsIPv4(string hostName)
        {
            var segments = hostName.Split('.');

            // Only text with exactly four dot-separated parts passes, and each part must parse as
            // an int from 0 to 255. A null hostName throws from Split.
            if (segments.Length != 4) return false;

            var segmentInts = new int[4];

            for(var i = 0;i <= segments.Length -1; i++)
            {
                if (!int.TryParse(segments[i], out segmentInts[i])) return false;
                if (segmentInts[i] < 0 || 255 < segmentInts[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// 2つのIPアドレスが同一セグメントか取得します。
        /// </summary>
        /// <param name="firstHostName">IPアドレス</param>
        /// <param name="secoundHostName">IPアドレス</param>
        public static bool IsSameSegment(string firstHostName ,string secoundHostName)
        {
            if (!IsIPv4(firstHostName)) throw new ArgumentException();
            if (!IsIPv4(secoundHostName)) throw new ArgumentException();

            var firstSegments = firstHostName.Split('.');
            var secoundSegments = secoundHostName.Split('.');


            // Only the first three parts are compared, and they are compared as text. Parts such
            // as 1 and 01, which IsIPv4 accepts as the same number, count as different here.
            if (firstSegments[0] != secoundSegments[0]) return false;
            if (firstSegments[1] != secoundSegments[1]) return false;
            if (firstSegments[2] != secoundSegments[2]) return false;


            return true;
        }
    }
}
