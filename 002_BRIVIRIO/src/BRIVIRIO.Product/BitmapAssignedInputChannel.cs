/*
 * Records one input number together with the pattern by which it is assigned.
 */
namespace BRIVIRIO.Product
{
    public class BitmapAssignedInputChannel
    {
        public int Input { get; private set; }
        public BitmapChannelAssignPattern Pattern { get; private set; }

        public BitmapAssignedInputChannel(int input, BitmapChannelAssignPattern pattern)
        {
            this.Input = input;
            this.Pattern = pattern;
        }
    }
}
