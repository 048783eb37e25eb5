/*
 * Two serial kinds: Number, the zero default, and Alphabet.
 */
namespace BRIVIRIO
{
	public enum SerialType
	{
		Number,
		Alphabet
	}
}
