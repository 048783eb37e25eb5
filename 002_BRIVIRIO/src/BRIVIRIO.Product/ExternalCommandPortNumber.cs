namespace BRIVIRIO.Product
{
	public static class ExternalCommandPortNumber
	{
		public static ExternalCommandType GetType(ProductModelSpecific specific, int portNumber)
		{
			int num = int.Parse(specific.GetValue("PortNumber,CEC").ToString());
			int num2 = int.Parse(specific.GetValue("PortNumber,CC").ToString());
			if (num == portNumber)
			{
				return ExternalCommandType.CEC;
			}
			if (num2 == portNumber)
			{
				return ExternalCommandType.Tally;
			}
			return ExternalCommandType.ControlCommunicationCommand;
		}
	}
}
