/*
 * A keyed factory that creates the match patterns used while loading a device.
 */
namespace AlvaRix.Domain
{
    public interface IModelSeriesInLoadingDeviceMatchesGroupFactory
    {
        string Key { get; }
        InLoadingDeviceNeededMatchPatternGroup Create();
    }
}
