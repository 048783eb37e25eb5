/*
 * A keyed factory that gives property names paired with API data.
 */
namespace AlvaRix.Domain
{
    public interface IJSONRestorationGroupFactory
    {
        string Key { get; }
        IReadOnlyList<KeyValuePair<string, BRIVIRIOPropertyAPIData>> Create();
    }
}
