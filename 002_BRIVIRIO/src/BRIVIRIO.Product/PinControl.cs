/*
 * Pin control choices from Off (zero default) through NotControl, four in all.
 */
namespace BRIVIRIO.Product
{
	public enum PinControl
	{
		Off,
		On,
		Toggle,
		NotControl
	}
}
