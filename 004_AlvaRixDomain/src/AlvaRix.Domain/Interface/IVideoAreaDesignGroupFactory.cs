/*
 * A factory, known by its Key and target properties, that creates a device's video area design
 * group; the resolution pixel group factory is set separately.
 */
using System.Collections.ObjectModel;

namespace AlvaRix.Domain
{
    public interface IVideoAreaDesignGroupFactory
    {
        string Key { get; }
        ReadOnlyCollection<string> TargetProperties { get; }

        VideoAreaDesignGroup Create(Device device);
        void SetResolutionPixelGroupFactory(BRIVIRIOResolutionPixelGroupFactory resolutionPixelGroupFactory);
    }
}
