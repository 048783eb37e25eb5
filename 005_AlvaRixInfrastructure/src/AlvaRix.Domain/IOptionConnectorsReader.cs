/*
 * Reads the option connectors data as a dynamic object.
 */
namespace AlvaRix.Domain
{
    public interface IOptionConnectorsReader
    {
        dynamic Read();
    }
}
