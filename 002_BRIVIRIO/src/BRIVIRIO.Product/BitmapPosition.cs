/*
 * Pairs a used bitmap with a position pattern; both are set once in the constructor and are
 * read-only afterwards.
 */
namespace BRIVIRIO.Product
{
    public class BitmapPosition
    {
        public UsedBitmap UsedBitmap { get; private set; }
        public BitmapPositionPattern Pattern { get; private set; }

        public BitmapPosition(UsedBitmap usedBitmap, BitmapPositionPattern pattern)
        {
            this.UsedBitmap = usedBitmap;
            this.Pattern = pattern;
        }
    }
}
