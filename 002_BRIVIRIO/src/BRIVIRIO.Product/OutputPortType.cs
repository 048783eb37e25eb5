/*
 * Output port kinds: serial, LAN and OUT-B ports plus LoopBack, nineteen members.
 */
namespace BRIVIRIO.Product
{
	public enum OutputPortType
	{
		RS1,
		RS2,
		OUT1B_RS,
		OUT2B_RS,
		OUT3B_RS,
		OUT4B_RS,
		LAN1,
		LAN2,
		LAN3,
		LAN4,
		LAN5,
		LAN6,
		LAN7,
		LAN8,
		OUT1B_LAN,
		OUT2B_LAN,
		OUT3B_LAN,
		OUT4B_LAN,
		LoopBack
	}
}
