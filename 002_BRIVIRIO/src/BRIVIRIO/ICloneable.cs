/*
 * Generic clone contract that returns a typed copy instead of object.
 */
namespace BRIVIRIO
{
	public interface ICloneable<T>
	{
		T Clone();
	}
}
