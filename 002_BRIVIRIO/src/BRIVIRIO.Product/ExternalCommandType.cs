/*
 * The three external command kinds that ExternalCommandPortNumber.GetType returns.
 */
namespace BRIVIRIO.Product
{
	public enum ExternalCommandType
	{
		ControlCommunicationCommand,
		Tally,
		CEC
	}
}
