/*
 * Holds one numbered receive-check flag, fixed at construction.
 */
namespace BRIVIRIO.Product
{
    public class ReceiveCheckCommand
    {
        public int Number { get; private set; }

        public bool IsCheck { get; private set; }

        public ReceiveCheckCommand(int number, bool isCheck)
        {

            Number = number;
            IsCheck = isCheck;
        }
    }
}
