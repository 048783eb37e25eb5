/*
 * Holds an ordered, read-only list of crosspoint values. The list is copied at construction, so
 * later changes to the caller's list do not show here.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// クロスポイント設定群
    /// </summary>
    public class CrossPointGroup : IEnumerable<int>
    {
        private List<int> CrossPoints { get; set; }

        public CrossPointGroup(List<int> crossPoints)
        {
            // A null list gives an empty group rather than an exception.
            CrossPoints = crossPoints != null ? new List<int>(crossPoints) : new List<int>();
        }

        public int this[int index]
        {
            // Indexing is 0-based, and an index out of range throws ArgumentOutOfRangeException.
            get { return CrossPoints[index]; }
        }

        #region IEnumerable

        public IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)CrossPoints).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<int>)CrossPoints).GetEnumerator();
        }

        #endregion IEnumerable
    }
}
