/*
 * A keyed factory that creates a JSON converter group.
 */
namespace AlvaRix.Domain
{
    public interface IJSONConverterGroupFactory
    {
        string Key { get; }
        IDKJSONConverterGroup Create();
    }
}
