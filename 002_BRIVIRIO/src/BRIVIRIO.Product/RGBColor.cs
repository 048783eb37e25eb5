/*
 * Holds three integer colour channels without range checks; ToString joins them with commas, so
 * (255, 0, 10) prints as 255,0,10.
 */
namespace BRIVIRIO.Product
{
    public class RGBColor
    {
        public int Red { get; private set; }

        public int Green { get; private set; }

        public int Blue { get; private set; }

        public RGBColor(int red, int green, int blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public override string ToString()
        {
            return $"{Red},{Green},{Blue}";
        }
    }
}
