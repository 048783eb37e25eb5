/*
 * Execution condition kinds, from Command (zero default) through Display, eight in all.
 */
namespace BRIVIRIO.Product
{
	public enum ExecutionConditionType
	{
		Command,
		PowerOn,
		PowerOff,
		Video,
		Audio,
		Window,
		WindowPattern,
		Display
	}
}
