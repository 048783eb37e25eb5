/*
 * Bitmap channel assignment: None (zero default) or one of four bitmap slots.
 */
namespace BRIVIRIO.Product
{
	public enum BitmapChannelAssignPattern
	{
		None,
		Bitmap1,
		Bitmap2,
		Bitmap3,
		Bitmap4
	}
}
