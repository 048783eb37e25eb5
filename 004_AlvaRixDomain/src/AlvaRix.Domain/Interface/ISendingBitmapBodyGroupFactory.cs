/*
 * Tells whether a product name has a sending bitmap body group.
 */
namespace AlvaRix.Domain
{
    public interface ISendingBitmapBodyGroupFactory
    {
        bool ContainsKey(string productName);
    }
}
