/*
 * An enumerable list of bitmap positions for one output number.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class BitmapPositionOutputChannel : IEnumerable<BitmapPosition>
    {
        public int Output { get; private set; }
        private List<BitmapPosition> BitmapPositions { get; set; }

        public BitmapPositionOutputChannel(int output, List<BitmapPosition> bitmapPositions)
        {
            this.Output = output;
            // The list reference is stored without copying, so changes the caller makes to it
            // later show up when this object is enumerated.
            this.BitmapPositions = bitmapPositions;
        }

        public IEnumerator<BitmapPosition> GetEnumerator()
        {
            return this.BitmapPositions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.BitmapPositions.GetEnumerator();
        }
    }
}
