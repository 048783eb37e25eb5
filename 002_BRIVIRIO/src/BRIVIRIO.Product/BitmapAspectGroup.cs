/*
 * A read-only, enumerable set of bitmap aspects held in a private list.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class BitmapAspectGroup : IEnumerable<BitmapAspect>
    {
        private List<BitmapAspect> BitmapAspects { get; set; }

        public BitmapAspectGroup(IEnumerable<BitmapAspect> bitmapAspects)
        {
            // The input is copied into a new list, so later changes to the caller's sequence do
            // not reach this group; a null sequence makes AddRange throw ArgumentNullException.
            this.BitmapAspects = new List<BitmapAspect>();
            this.BitmapAspects.AddRange(bitmapAspects);
        }

        public IEnumerator<BitmapAspect> GetEnumerator()
        {
            return this.BitmapAspects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.BitmapAspects.GetEnumerator();
        }
    }
}
