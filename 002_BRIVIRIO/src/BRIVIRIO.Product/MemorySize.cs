/*
 * A read-only view of memory block sizes, together with the divide number they go with.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class MemorySize : IReadOnlyCollection<int>
    {
        public int DivideNumber { get; private set; }
        private List<int> blocks { get; set; }
        public int Count => ((IReadOnlyCollection<int>)blocks).Count;

        public MemorySize(int divideNumber, List<int> blocks)
        {
            this.DivideNumber = divideNumber;
            // The list is kept by reference, so Count and enumeration follow any later changes the
            // caller makes to it.
            this.blocks = blocks;
        }

        /// <summary>
        /// Builds a new instance on each access: divide number 1 with a single block of 128.
        /// </summary>
        public static MemorySize Default
        {
            get
            {
                return new MemorySize(1, new List<int> { 128 });
            }
        }

        public IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)blocks).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<int>)blocks).GetEnumerator();
        }
    }
}
