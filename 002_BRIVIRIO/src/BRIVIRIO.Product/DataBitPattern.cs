/*
 * Serial data bit choices; Bit8 is zero, so it is the default.
 */
namespace BRIVIRIO.Product
{
	public enum DataBitPattern
	{
		Bit8,
		Bit7
	}
}
