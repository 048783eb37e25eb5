/*
 * Converts a hex string to HTML-encoded ASCII text. Each two-character run of uppercase letters or
 * digits is parsed as one byte, the bytes are decoded as ASCII, and the text is HTML-encoded. For
 * example, "4142" becomes "AB".
 */
using AlvaRix.Utilities;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace AlvaRix.Domain
{
	public static class AsciiConverter
	{
		#region プロパティ

		static Regex AsciiPattern { get; } =
			new Regex(@"[A-Z0-9]{2}");
		static NumberStyles NumberStyle { get; } =
			NumberStyles.HexNumber;
		static ASCIIEncoding AsciiEncoding { get; } =
			new ASCIIEncoding();
		#endregion

		#region メソッド
		/// <summary>
		/// Hexを2桁ずつに分けてコード順に並べ、HTMLエンコードした文字列で返す
		/// </summary>
		/// <param name="hexText"></param>
		/// <returns></returns>
		public static string HexToAscii(string hexText)
		{
			// Pairs are matched left to right without overlap, and lowercase hex digits are
			// skipped.
			var hexNumbers = AsciiPattern.Matches(hexText)
				.Select(asciiChar =>
				(byte)int.Parse(asciiChar.Value, NumberStyle)).ToArray();
			string result = AsciiEncoding.GetString(hexNumbers);
			return HttpUtility.HtmlEncode(result);
		}
		#endregion
	}
}
