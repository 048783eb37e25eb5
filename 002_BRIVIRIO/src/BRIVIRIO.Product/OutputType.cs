/*
 * Output kind: Video (zero default) or Audio, two values.
 */
namespace BRIVIRIO.Product
{
	public enum OutputType
	{
		Video,
		Audio
	}
}
