/*
 * A keyed factory that creates a resolution pixel group.
 */
namespace AlvaRix.Domain
{
    public interface IResolutionPixelGroupFactory
    {
        string Key { get; }
        ResolutionPixelGroup Create();
    }
}
