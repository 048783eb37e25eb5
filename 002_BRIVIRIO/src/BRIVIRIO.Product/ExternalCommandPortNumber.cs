/*
 * Classifies a port number as CEC, Tally or control command by comparing it with two port numbers
 * parsed from the model-specific settings.
 */
namespace BRIVIRIO.Product
{
	public static class ExternalCommandPortNumber
	{
		public static ExternalCommandType GetType(ProductModelSpecific specific, int portNumber)
		{
			int cecPortNumber = int.Parse(specific.GetValue("PortNumber,CEC").ToString());
			int ccPortNumber = int.Parse(specific.GetValue("PortNumber,CC").ToString());
			// Both numbers are parsed before either check, and CEC is checked first, so it wins
			// when both settings hold the same number.
			if (cecPortNumber == portNumber)
			{
				return ExternalCommandType.CEC;
			}
			if (ccPortNumber == portNumber)
			{
				return ExternalCommandType.Tally;
			}
			return ExternalCommandType.ControlCommunicationCommand;
		}
	}
}
