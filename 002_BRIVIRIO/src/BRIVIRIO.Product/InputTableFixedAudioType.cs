/*
 * Audio fixing switch: Off (zero default) or On, two values.
 */
namespace BRIVIRIO.Product
{
	public enum InputTableFixedAudioType
	{
		Off,
		On
	}
}
