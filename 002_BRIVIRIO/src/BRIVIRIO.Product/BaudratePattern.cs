/*
 * Four baud rate choices; Bps4800 is zero and so the default.
 */
namespace BRIVIRIO.Product
{
	public enum BaudratePattern
	{
		Bps4800,
		Bps9600,
		Bps19200,
		Bps38400
	}
}
