/*
 * Pairs an output number with a bitmap output pattern.
 */
namespace BRIVIRIO.Product
{
    public class BitmapOutput
    {
        public int Output { get; private set; }
        public BitmapOutputPattern Pattern { get; private set; }

        public BitmapOutput(int output, BitmapOutputPattern pattern)
        {
            this.Output = output;
            this.Pattern = pattern;
        }

        /// <summary>
        /// Builds the starting state for an output, with its pattern set to Off.
        /// </summary>
        public static BitmapOutput Create(int output)
        {
            return new BitmapOutput(output, BitmapOutputPattern.Off);
        }
    }
}
