/*
 * Turns a decimal string into a scaled integer. It keeps as many digits as the integer part's
 * length plus the scale's digit count minus one, multiplies them by the scale read as d.ddd, and
 * applies the sign.
 */
using AlvaRix.Utilities;
namespace AlvaRix.Domain
{
	internal static class ValueConverter
	{
		/// <summary>基準値に対しての乗数を用いて、小数～固定長値に変換した値を取得する。</summary>
		/// <param name="baseValue">基準値</param>
		/// <param name="scale">乗数</param>
		public static int ScalingBaseValue(this string baseValue, int scale)
		{
			var regex = new System.Text.RegularExpressions.Regex("[0-9]");

			//整数部固定長計算
			var intPartAllocateLengthValue = baseValue.Contains(".") ?
				baseValue.IndexOf('.') : regex.Matches(baseValue).Count;

			//小数部固定長計算
			var decimalPartAllocateLengthValue = regex.Matches(scale.ToString())
				.Select(s => int.Parse(s.Value)).ToArray().Length - 1;
			var totalAllocateLengthValue = intPartAllocateLengthValue + decimalPartAllocateLengthValue;

			// For example, "1.5" with scale 100 has an integer length of 1 plus 2 decimals, giving
			// 3. It pads to "1.50" and keeps the digits 150, and the scale reads as 1.00, so the
			// result is 150.
			var ja = baseValue.PadRight(totalAllocateLengthValue + 1, '0');
			var bc = regex.Matches(ja).Select(s => int.Parse(s.Value)).ToArray()
				.Take(totalAllocateLengthValue).ToArray();
			var parsedBaseValue = int.Parse(string.Join("", bc.Select(s => s.ToString())));
			var sign = 0 <= double.Parse(baseValue) ? 1 : -1;

			var array = regex.Matches(scale.ToString()).Select(s => int.Parse(s.Value)).ToArray();
			var scaleValue = double.Parse(
				array[0].ToString() + "." + string.Join("", array.Skip(1)));

			return (int)(parsedBaseValue * scaleValue * sign);
		}
	}
}
