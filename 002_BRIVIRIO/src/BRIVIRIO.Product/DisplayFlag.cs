/*
 * Display format choices: Off (zero default), Ascii or Hex.
 */
namespace BRIVIRIO.Product
{
	public enum DisplayFlag
	{
		Off,
		Ascii,
		Hex
	}
}
