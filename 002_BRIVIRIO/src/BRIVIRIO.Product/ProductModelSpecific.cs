using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// The product-specific settings of one product model (PRODUCT_SPECIFIC), read by path.
    /// </summary>
    public class ProductModelSpecific : ReadOnlyTree
    {
        public ProductModelSpecific(string productName, ReadOnlyNodeCollection nodes)
            : base(productName, nodes)
        {
        }
    }

    /// <summary>
    /// ReadOnlyDictionary wraps the given dictionary rather than copying it. Changes made through
    /// the original still show here.
    /// </summary>
    public class PortNumberTable : ReadOnlyDictionary<string, int>
    {
        public PortNumberTable(Dictionary<string, int> portNumberTable)
            : base(portNumberTable)
        {
        }
    }
}
