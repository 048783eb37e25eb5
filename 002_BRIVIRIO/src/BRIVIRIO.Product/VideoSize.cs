/*
 * Holds a horizontal and a vertical size as unchecked integers; ToString gives them
 * comma-separated, horizontal first, so 1920 by 1080 prints 1920,1080.
 */
namespace BRIVIRIO.Product
{
    /// <summary>
    /// H-SIZE and V-SIZE.
    /// </summary>
    public class VideoSize
    {
        public int Horizontal { get; private set; }

        public int Vertical { get; private set; }

        public VideoSize(int horizontal, int vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public override string ToString()
        {
            return $"{Horizontal},{Vertical}";
        }
    }
}
