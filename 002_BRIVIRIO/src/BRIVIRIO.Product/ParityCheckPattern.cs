/*
 * Parity choice: None (zero default), Odd or Even.
 */
namespace BRIVIRIO.Product
{
	public enum ParityCheckPattern
	{
		None,
		Odd,
		Even
	}
}
