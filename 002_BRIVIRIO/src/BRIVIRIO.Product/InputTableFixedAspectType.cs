/*
 * Aspect fixing switch: Off is the zero default, otherwise On.
 */
namespace BRIVIRIO.Product
{
	public enum InputTableFixedAspectType
	{
		Off,
		On
	}
}
