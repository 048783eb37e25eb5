/*
 * Reaction to a received command: Stop (zero default), Exec or Retry.
 */
namespace BRIVIRIO.Product
{
	public enum ReceiveCommandProcess
	{
		Stop,
		Exec,
		Retry
	}
}
