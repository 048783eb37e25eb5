/*
 * Wraps a list of ProductModelUnitPathSet and enumerates it as a read-only collection.
 * GetneratePathes joins each set's generated paths, in list order, into one ReadOnlyCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BRIVIRIO.Product
{
    public class ProductModelUnitPathSetGroup : IReadOnlyCollection<ProductModelUnitPathSet>
    {
        public List<ProductModelUnitPathSet> Sets { get; private set; }

        /// <summary>
        /// Count is implemented explicitly, so it can only be reached through the
        /// IReadOnlyCollection interface.
        /// </summary>
        int IReadOnlyCollection<ProductModelUnitPathSet>.Count => Sets.Count;

        public ProductModelUnitPathSetGroup(List<ProductModelUnitPathSet> sets)
        {
            // The list reference is stored rather than copied, so later changes to it show up in
            // enumeration and in the generated paths.
            this.Sets = sets;
        }

        public ReadOnlyCollection<string> GetneratePathes()
        {
            List<string> pathes = new List<string>();
            foreach (ProductModelUnitPathSet pathSet in Sets)
            {
                pathes.AddRange(pathSet.GetneratePathes());
            }
            return new ReadOnlyCollection<string>(pathes);
        }

        public IEnumerator<ProductModelUnitPathSet> GetEnumerator()
        {
            return Sets.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Sets.GetEnumerator();
        }
    }
}
