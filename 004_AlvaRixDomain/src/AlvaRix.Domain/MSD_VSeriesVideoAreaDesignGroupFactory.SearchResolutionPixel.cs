/*
 * Maps a port's currently selected resolution in the JSON to its matching ResolutionPixel entry.
 */
using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private ResolutionPixel SearchResolutionPixel(dynamic resolutionJson, int portIndex, ResolutionPixelGroup resolutionPixels)
        {
            // Current indexes into Data, e.g. Current 2 selects Data[2].
            int resolutionIndex = (int)resolutionJson.Param[portIndex].Current;
            string id = resolutionJson.Data[resolutionIndex].id.ToString();
            // The first ID match wins; First throws if none matches.
            return resolutionPixels.First(s => s.ID == id);
        }
    }
}
