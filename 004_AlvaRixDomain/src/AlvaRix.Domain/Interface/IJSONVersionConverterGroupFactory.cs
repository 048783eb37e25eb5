/*
 * A keyed factory that creates a version converter group.
 */
namespace AlvaRix.Domain
{
    public interface IJSONVersionConverterGroupFactory
    {
        string Key { get; }
        VersionConverterGroup Create();
    }
}
