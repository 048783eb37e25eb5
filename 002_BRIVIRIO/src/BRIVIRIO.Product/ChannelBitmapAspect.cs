/*
 * Binds an output number to a group of bitmap aspects.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class ChannelBitmapAspect
    {
        public int Output { get; private set; }
        public BitmapAspectGroup BitmapAspects { get; private set; }

        public ChannelBitmapAspect(int output, IEnumerable<BitmapAspect> bitmapAspects)
        {
            this.Output = output;

            // The aspects are copied into a new list before they are wrapped, so the caller's
            // sequence is read only once, here.
            var targets = new List<BitmapAspect>();
            targets.AddRange(bitmapAspects);
            this.BitmapAspects = new BitmapAspectGroup(targets);
        }
    }
}
