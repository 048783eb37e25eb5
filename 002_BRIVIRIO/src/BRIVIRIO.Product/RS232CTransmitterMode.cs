/*
 * Transmitter mode switch: Off (zero default) or On.
 */
namespace BRIVIRIO.Product
{
	public enum RS232CTransmitterMode
	{
		Off,
		On
	}
}
