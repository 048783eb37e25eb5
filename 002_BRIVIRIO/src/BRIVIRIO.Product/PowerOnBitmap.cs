/*
 * Pairs an output number with a bitmap output pattern.
 */
namespace BRIVIRIO.Product
{
    public class PowerOnBitmap
    {
        public int Output { get; private set; }
        public BitmapOutputPattern BitmapOutput { get; private set; }

        public PowerOnBitmap(int output, BitmapOutputPattern bitmapOutput)
        {
            this.Output = output;
            this.BitmapOutput = bitmapOutput;
        }

        /// <summary>
        /// Builds the starting state for an output, with its pattern set to Off.
        /// </summary>
        public static PowerOnBitmap Create(int output)
        {
            return new PowerOnBitmap(output, BitmapOutputPattern.Off);
        }
    }
}
