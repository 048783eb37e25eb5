/*
 * Builds a default RS-232C relay command: default ports, zeroed retry settings with Stop, empty
 * command text and receive display off. It wraps the command in a StoreNode named by the number in
 * decimal.
 */
namespace BRIVIRIO.Product
{
    public static class ControlCommunicationCommandFactory
    {
        public static StoreNode CreateDefault(int number)
        {

            var controlCommunicationCommand = new ControlCommunicationCommand(GetOutputPort(), RetryOverSettings.Default, string.Empty, InReceiveDataSettings.Default);
            // The last three StoreNode arguments are null.
            return new StoreNode(number.ToString(), controlCommunicationCommand, null, null, null);
        }

        private static OutputPortGroup GetOutputPort()
        {
            return OutputPortGroupFactory.CreateDefaultInstance();
        }
    }
}
