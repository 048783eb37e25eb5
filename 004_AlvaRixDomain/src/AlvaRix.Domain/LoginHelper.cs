/*
 * Turns a password into the lowercase hex of each character's UTF-16 code, joined without
 * separators; "Ab" gives "4162".
 */
using System.Linq;
#nullable enable
namespace AlvaRix.Domain
{
    public static class LoginHelper
    {
        /// <summary>
        /// 入力されたパスワードをCPにスキャンされた文字列の形式に変換します。
        /// </summary>
        public static string FormatPassword(string password)
        {
            // There is no padding, so a code below 0x10 gives one digit: a tab yields "9".
            string[] codes = password.Select(asciiChar => (int)asciiChar)
                .Select(asciiValue => asciiValue.ToString("x"))
                .ToArray();
            return string.Join("", codes);
        }
    }
}
