/*
 * Splits command text into tokens and converts each token with AsciiCode.ToHexString. A token is
 * either one character or the text between a pair of single quotes, provided AsciiCode.IsHexString
 * accepts that text. ToHexStringArray moves through the text. ExtractSubstring picks the next
 * token and says how far to advance. ValidateEnclosedCharacter checks that a closing quote
 * follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// RS-232C送信コマンド用フォーマッターを提供します。
    /// </summary>
    public static class CommandStringFormatter
    {
        /// <summary>
        /// 単なる文字列を、TSR-830 CU用HEX文字列に変換します。
        /// </summary>
        /// <param name="text">HEXコードへ変換する文字列</param>
        /// <returns>TSR-830 CU用HEXコード</returns>
        public static string[] ToHexStringArray(string text)
        {
            List<string> stringArray = new List<string>();

            int index = 0;
            // The do-while would otherwise call Substring at index 0 on empty text and throw, so
            // empty text returns an empty array here. Null text throws at Length.
            if (text.Length == 0)
            {
                return stringArray.ToArray();
            }
            do
            {
                string substring = string.Empty;
                // The advance is always at least 1, so the loop ends. For example, "A'0D'B", with
                // "0D" accepted, gives the tokens "A", "0D" and "B" and advances by 1, then 4,
                // then 1.
                int extractLength = ExtractSubstring(text, index, out substring);
                stringArray.Add(AsciiCode.ToHexString(substring));
                index += extractLength;
            }
            while (index < text.Length);
            return stringArray.ToArray();
        }

        /// <summary>
        /// 文字列から部分文字列を換算式に従い抽出します。
        /// 入力文字列がHexStringの場合、HexStringで切り出し、そのままの文字列として返却します。
        /// </summary>
        /// <param name="text">変換対象の文字列</param>
        /// <param name="startIndex">変換対象の文字列の抽出を開始する位置</param>
        /// <param name="extractString">変換対象の文字列から抽出した部分文字列</param>
        /// <returns>変換対象文字列に進める長さ</returns>
        private static int ExtractSubstring(string text, int startIndex, out string extractString)
        {
            extractString = text.Substring(startIndex, 1);
            // Only a quote can start a multi-character token, and every other character is a
            // one-character token.
            if (extractString == "'")
            {
                // nodata符号が正しく付加されているかを検証
                if (!ValidateEnclosedCharacter(text, startIndex))
                {
                    // １桁進める
                    return extractString.Length;
                }
                // ValidateEnclosedCharacter has already confirmed this index, so it is at least
                // startIndex + 1.
                var index = text.IndexOf("'", startIndex + 1);
                // Takes the text between the quotes without the quotes. For "'0D'" at index 0, the
                // closing quote is at 3, which gives length 2 and the text "0D".
                var substring = text.Substring(startIndex + 1, index - startIndex - 1);

                // HEX文字はそのまま
                if (AsciiCode.IsHexString(substring))
                {
                    extractString = substring;
                    // 2は'の数
                    return substring.Length + 2;
                }
                else
                {
                    // １桁進める
                    return (extractString.Length);
                }
            }
            else
            {
                // １桁進める
                return (extractString.Length);
            }
        }

        /// <summary>
        /// nodata符号が正しく付加されているかを検証します。
        /// </summary>
        /// <param name="text"></param>
        /// <param name="startIndex"></param>
        /// <returns>
        /// true: 正常に付加している
        /// false: noData符号が正しく付加されていない
        /// </returns>
        private static bool ValidateEnclosedCharacter(string text, int startIndex)
        {
            // True when any later quote exists. A lone trailing quote is therefore treated as a
            // literal character.
            return 0 <= text.IndexOf("'", startIndex + 1);
        }
    }
}
