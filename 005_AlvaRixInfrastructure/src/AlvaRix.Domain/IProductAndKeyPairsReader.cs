/*
 * Reads the product and key pairs as a dynamic object.
 */
namespace AlvaRix.Domain
{
    public interface IProductAndKeyPairsReader
    {
        dynamic Read();
    }
}
