/*
 * The two CEC channel kinds, HDMI (zero default) and HDBaseT.
 */
namespace BRIVIRIO.Product
{
	public enum CECChannelType
	{
		HDMI,
		HDBaseT
	}
}
