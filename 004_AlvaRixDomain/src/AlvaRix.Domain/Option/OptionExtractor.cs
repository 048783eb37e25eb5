/*
 * Wraps a caller-supplied function that extracts the option connector group from a product model
 * unit, and GetOptionConnectors forwards each unit to it.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public class OptionExtractor 
    {
        private Func<ProductModelUnit, OptionConnectorGroup> extactOptionConnectorsFunc { get; set; }

        public OptionExtractor(Func<ProductModelUnit, OptionConnectorGroup> extactOptionConnectorsFunc)
        {
            this.extactOptionConnectorsFunc = extactOptionConnectorsFunc;
        }

        public OptionConnectorGroup GetOptionConnectors(ProductModelUnit productModelUnit)
        {
            return this.extactOptionConnectorsFunc.Invoke(productModelUnit);
        }
    }
}
