/*
 * Analog fixing switch: Off is zero and so the default, or On.
 */
namespace BRIVIRIO.Product
{
	public enum InputTableFixedAnalogType
	{
		Off,
		On
	}
}
