/*
 * Creates a product model unit for a model with its option connectors, at a given version or the
 * latest one.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public interface IProductModelUnitCreatable
    {
        ProductModelUnit Create(string model, string version, OptionConnectorGroup optionConnectors);
        ProductModelUnit CreateLatestVersion(string model, OptionConnectorGroup optionConnectors);
    }
}
