/*
 * Lock or Unlock choice; Lock is zero and so the default.
 */
namespace BRIVIRIO.Product
{
	public enum OperationLockMode
	{
		Lock,
		Unlock
	}
}
