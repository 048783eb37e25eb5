/*
 * Splits command text into comma-separated parameters and cuts out substrings between marker
 * strings. GetParameterString writes into an array supplied by the caller and returns the number
 * of slots it filled. The array must already have room for every parameter, otherwise the index
 * goes out of range.
 */
using System;
using System.Linq;

namespace BRIVIRIO
{
    /// <summary>
    /// 通信コマンドの文字列を引数に変換します。
    /// </summary>
    public static class CommunicationCommandParameter
    {
        /// <summary>
        /// 引数文字列(00,2)をparametersに変換し、引数の個数を返します。
        /// </summary>
        /// <param name="command">引数文字列</param>
        /// <param name="parameters">引数として渡したい配列</param>
        public static int ConvertCommandToParameters(string command,ref string[] parameters)
        {
            // The first five characters are skipped before splitting starts.
            return GetParameterString(command, ref parameters,5);
        }
        /// <summary>
        /// 引数文字列を配列化します。
        /// </summary>
        /// <param name="text">引数文字列</param>
        /// <param name="parameters">引数の配列</param>
        /// <param name="offset">引数の初めを数える前のindex</param>
        public static int GetParameterString(string text , ref string[] parameters, int offset = 0 )
        {
            int paramIndex = 0;
            string oneString = "";
            string pickupChar = "";

            // For example, "ABCDE00,2\r\n" read from offset 5 fills "00" and "2" and returns 2. A
            // trailing comma adds an empty last parameter. Text no longer than the offset still
            // returns 1, with an empty string.
            for(int i = offset;i < text.Length; i++)
            {
                pickupChar = text.Substring(i, 1);

                switch(pickupChar)
                {
                    case ",":
                        parameters[paramIndex] = oneString;
                        paramIndex++;
                        oneString = "";
                        continue;
                    // A CR or LF ends the scan by moving i to the end; the loop's increment then
                    // exits.
                    case "\r":
                        i = text.Length;
                        continue;
                    case "\n":
                        i = text.Length;
                        continue;
                    case "":
                        parameters[paramIndex] = oneString;
                        paramIndex++;
                        oneString = "";
                        continue;
                }
                    

                oneString += pickupChar;
            }

            // The text after the last comma is always stored, so at least one parameter is always
            // counted.
            parameters[paramIndex] = oneString;
            paramIndex++;
            return paramIndex;
        }
       
        /// <summary>
        /// 文字列の先頭から最初に一致した部分文字列から、指定した部分文字列が初めて存在する文字列の直前までを部分文字列として切り取ります。
        /// </summary>
        /// <param name="text">引数切り取る元の文字列</param>
        /// <param name="startDesignation">取得する開始部分を指定する文字列</param>
        /// <param name="lastDesignation">取得する終了部分を指定する文字列</param>
        public static string ExtractParameterText(string text , string startDesignation , string lastDesignation)
        {
            // For example, text "K=12;" with start "K=" and end ";" gives startIndex 2 and an end
            // index of 4, so the result is "12". If the start marker is missing, IndexOf returns
            // -1 and the cut begins at the marker length minus 1. If the end marker is missing,
            // the length is negative and Substring throws.
            var startIndex = text.IndexOf(startDesignation) + startDesignation.Length;
            var length = text.IndexOf(lastDesignation, startIndex) - startIndex;
            return text.Substring(startIndex, length);
        }
        /// <summary>
        /// 文字列の先頭から最初に一致した部分文字列から、文字列の最後までを部分文字列として切り取ります。
        /// </summary>
        /// <param name="text">引数切り取る元の文字列</param>
        /// <param name="startDesignation">取得する開始部分を指定する文字列</param>
        public static string ExtractParameterText(string text, string startDesignation)
        {
            var startIndex = text.IndexOf(startDesignation) + startDesignation.Length;
            // Count() counts characters just as Length does, so this returns everything after the
            // start marker.
            var length = text.Count() - startIndex;
            return text.Substring(startIndex, length);
        }

      
    }
}
