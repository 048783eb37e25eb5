/*
 * Builds an opaque color for one port from three numeric entries of a dynamically typed object.
 */
using Newtonsoft.Json;
using System.Drawing;

namespace AlvaRix.Domain
{
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private Color ExractBackgroundColor(dynamic backgroundColorJson, int portIndex)
        {
            int value = backgroundColorJson.Number[0].Param[portIndex].Current;
            int value1 = backgroundColorJson.Number[1].Param[portIndex].Current;
            int value2 = backgroundColorJson.Number[2].Param[portIndex].Current;

            // Entries 0, 1, 2 become red, green and blue, and each must be 0–255 or FromArgb
            // throws ArgumentException.
            Color result = Color.FromArgb(value, value1, value2);
            return result;
        }
    }
}
