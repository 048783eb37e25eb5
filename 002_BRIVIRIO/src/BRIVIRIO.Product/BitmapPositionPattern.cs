/*
 * Bitmap placement choices, with Center first and so the zero default.
 */
namespace BRIVIRIO.Product
{
	public enum BitmapPositionPattern
	{
		Center,
		TopLeft,
		BottomLeft,
		TopRight,
		BottomRight
	}
}
