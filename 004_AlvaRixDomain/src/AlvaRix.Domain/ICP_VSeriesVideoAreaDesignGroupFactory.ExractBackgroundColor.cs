/*
 * Builds one port's opaque color by reading its red, green and blue channel values from a dynamic
 * JSON object.
 */
using System.Drawing;

namespace AlvaRix.Domain
{
    internal partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private Color ExractBackgroundColor(dynamic backgroundColorJson, int portIndex)
        {
            // Number entries 0, 1 and 2 become red, green and blue with alpha 255, and a value
            // outside 0 to 255 makes Color.FromArgb throw ArgumentException.
            return Color.FromArgb((int)backgroundColorJson.Number[0].Param[portIndex].Current,
                                  (int)backgroundColorJson.Number[1].Param[portIndex].Current,
                                  (int)backgroundColorJson.Number[2].Param[portIndex].Current);
        }
    }
}
