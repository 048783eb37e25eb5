/*
 * Audio frequency choices, with Off as the zero default.
 */
namespace BRIVIRIO.Product
{
	public enum AudioFormatFrequency
	{
		Off,
		Freq32kHz,
		Freq44_1kHz,
		Freq48kHz,
		Freq88_2kHz,
		Freq96kHz,
		Freq176_4kHz,
		Freq192kHz
	}
}
