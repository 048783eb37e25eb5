/*
 * LAN role choice: Receiver, the zero default, or Transmitter.
 */
namespace BRIVIRIO.Product
{
	public enum LANFunctionMode
	{
		Receiver,
		Transmitter
	}
}
