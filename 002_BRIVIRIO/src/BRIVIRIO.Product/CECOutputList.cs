/*
 * Gives a read-only, indexed view over a copied list of CEC outputs. Unlike CECOutputGroup, it
 * returns the stored instances directly, without cloning them.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class CECOutputList : IReadOnlyList<CECOutput>
    {
        public CECOutput this[int index]
        {
            // Indexing is 0-based, and an index outside the list throws
            // ArgumentOutOfRangeException.
            get { return (CECOutput)CECOutputs[index]; }
        }

        public int Count { get { return CECOutputs.Count; } }

        private List<CECOutput> CECOutputs { get; set; }

        public CECOutputList(IEnumerable<CECOutput> cecOutputs)
        {
            // ToList copies the sequence, and a null argument makes it throw
            // ArgumentNullException.
            CECOutputs = cecOutputs.ToList();
        }

        public IEnumerator<CECOutput> GetEnumerator()
        {
            return CECOutputs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return CECOutputs.GetEnumerator();
        }
    }

}
