/*
 * Gives the resolution at an index and the highest index.
 */
namespace AlvaRix.Domain
{
    public interface IResolutionFetcher
    {
        ResolutionPixel GetResolution(int index);
        int GetResolutionIndexMax();
    }
}
