/*
 * Serial role choice: Receiver, the zero default, or Transmitter.
 */
namespace BRIVIRIO.Product
{
	public enum RS232CFunctionMode
	{
		Receiver,
		Transmitter
	}
}
