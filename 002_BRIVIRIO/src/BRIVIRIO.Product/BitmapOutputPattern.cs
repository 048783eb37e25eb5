/*
 * Bitmap output choices: Off, the zero default, or one of four bitmaps.
 */
namespace BRIVIRIO.Product
{
	public enum BitmapOutputPattern
	{
		Off,
		Bitmap1On,
		Bitmap2On,
		Bitmap3On,
		Bitmap4On
	}
}
