/*
 * A keyed factory that creates a JSON initializer group.
 */
namespace AlvaRix.Domain
{
    public interface IJSONInitializerGroupFactory
    {
        string Key { get; }
        IDKJSONInitializerGroup Create();
    }
}
