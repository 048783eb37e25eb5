/*
 * Three bitmap aspect choices; Auto is zero and so the default.
 */
namespace BRIVIRIO.Product
{
	public enum BitmapAspectPattern
	{
		Auto,
		Full,
		Throw
	}
}
