/*
 * Lock target choice: NoTarget (zero default) or Target.
 */
namespace BRIVIRIO.Product
{
	public enum OperationLockTarget
	{
		NoTarget,
		Target
	}
}
