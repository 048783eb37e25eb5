/*
 * Reads the fetch target group stored under a key.
 */
namespace AlvaRix.Domain
{
    public interface IFetchTargetReader
    {
        FetchTargetGroup Read(string key);
    }
}
