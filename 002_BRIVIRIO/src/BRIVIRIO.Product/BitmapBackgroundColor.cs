/*
 * Holds the background color set for one output number and the bitmap it applies to; the
 * constructor fixes all three values.
 */
namespace BRIVIRIO.Product
{
    public class BitmapBackgroundColor
    {
        public int Output { get; private set; }
        public RGBColor BackgroundColor { get; private set; }
        public UsedBitmap UsedBitmap { get; private set; }

        public BitmapBackgroundColor(int output, RGBColor backgroundColor, UsedBitmap usedBitmap)
        {
            this.Output = output;
            this.BackgroundColor = backgroundColor;
            this.UsedBitmap = usedBitmap;
        }
    }
}
