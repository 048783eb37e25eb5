/*
 * Pairs a used bitmap with an aspect pattern; both values are fixed once the object is
 * constructed.
 */
namespace BRIVIRIO.Product
{
    public class BitmapAspect
    {
        public UsedBitmap UsedBitmap { get; private set; }
        public BitmapAspectPattern Pattern { get; private set; }

        public BitmapAspect(UsedBitmap usedBitmap, BitmapAspectPattern pattern)
        {
            this.Pattern = pattern;
            this.UsedBitmap = usedBitmap;
        }

        /// <summary>
        /// Covers the common case, where the aspect pattern defaults to Auto.
        /// </summary>
        public static BitmapAspect Create(UsedBitmap usedBitmap) 
        {
            return new BitmapAspect(usedBitmap, BitmapAspectPattern.Auto);
        }
    }
}
