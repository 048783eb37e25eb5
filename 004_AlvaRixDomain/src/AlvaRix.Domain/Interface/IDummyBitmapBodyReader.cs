/*
 * Reads a bitmap body as a byte array.
 */
namespace AlvaRix.Domain
{
    public interface IDummyBitmapBodyReader
    {
        byte[] Read();
    }
}
