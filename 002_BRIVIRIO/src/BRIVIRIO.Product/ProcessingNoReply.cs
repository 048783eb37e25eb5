/*
 * No-reply handling choice: Stop (zero default) or Exec.
 */
namespace BRIVIRIO.Product
{
	public enum ProcessingNoReply
	{
		Stop,
		Exec
	}
}
