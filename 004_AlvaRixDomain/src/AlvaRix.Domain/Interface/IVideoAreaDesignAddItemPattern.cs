/*
 * A pattern, known by its Key, that adds an item for a product model unit through a dispatcher.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public interface IVideoAreaDesignAddItemPattern
    {
        string Key { get; }
        void AddItem(ProductModelUnit productModelUnit, BRIVIRIOFlux.Dispatcher dispatcher);
    }
}
