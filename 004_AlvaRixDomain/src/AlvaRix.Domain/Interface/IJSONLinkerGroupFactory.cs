/*
 * A keyed factory that creates a property linker group.
 */
namespace AlvaRix.Domain
{
    public interface IJSONLinkerGroupFactory
    {
        string Key { get; }
        BRIVIRIOPropertyLinkerGroup Create();
    }
}
