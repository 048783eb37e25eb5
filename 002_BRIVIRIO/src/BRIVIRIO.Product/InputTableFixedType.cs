/*
 * Input table fixing choice: Selected (zero default) or AllFixed.
 */
namespace BRIVIRIO.Product
{
	public enum InputTableFixedType
	{
		Selected,
		AllFixed
	}
}
