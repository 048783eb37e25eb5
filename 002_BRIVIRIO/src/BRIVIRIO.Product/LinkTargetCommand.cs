/*
 * Holds the number of one command that a command link points to.
 */
namespace BRIVIRIO.Product
{
    public class LinkTargetCommand
    {
        public int CommmandNo { get; private set; }

        public LinkTargetCommand(int commmandNo)
        {
            this.CommmandNo = commmandNo;
        }
    }
}
