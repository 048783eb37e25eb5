/*
 * Speaker layout choices, from Speaker2Ch (zero default) to Speaker7Ch.
 */
namespace BRIVIRIO.Product
{
	public enum FDXSpeakerEDIDPattern
	{
		Speaker2Ch,
		Speaker2_1Ch,
		Speaker5_1Ch,
		Speaker7Ch
	}
}
