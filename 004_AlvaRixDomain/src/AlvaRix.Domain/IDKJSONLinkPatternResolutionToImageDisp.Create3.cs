/*
 * Builds a link pattern whose delegate converts position and size values of chosen display items
 * into pixels of a chosen resolution, writing them into the target JSON. For each pair it looks up
 * the resolution, fetches position and size objects, and scales the X/Y and width/height values so
 * that 10000 maps to the full resolution.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONLinkPatternResolutionToImageDisp
    {
        public static IDKJSONLinkPattern Create3(
            Func<int, ResolutionPixel> getResolutionFunc,
            Func<dynamic> getPositionFunc,
            Func<dynamic> getSizeFunc,
            IEnumerable<(int ResolutionIndex, int ImageDispItemIndex)> resolutionImageDispIndexPairs)
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                // The pair sequence is enumerated each time the delegate runs, so it reflects the
                // sequence's contents at that moment.
                var resolutionCount = resolutionImageDispIndexPairs.Count();
                var pairArray = resolutionImageDispIndexPairs.ToArray();

                for (int i = 0; i <= resolutionCount - 1; i++)
                {
                    var resolutionIndex = pairArray[i].ResolutionIndex;
                    var resolution = getResolutionFunc(resolutionIndex);
                    var resWidth = resolution.Horizontal;
                    var resHeight = resolution.Vertical;

                    // Both getters are called once per pair, inside the loop.
                    dynamic position = getPositionFunc();
                    dynamic size = getSizeFunc();

                    var displayIndex = pairArray[i].ImageDispItemIndex;

                    // Index 0 uses the horizontal resolution and index 1 the vertical, e.g. a
                    // Current of 5000 at width 1920 gives 960.
                    targetJson.Position.Param[displayIndex].Current[0] = ((position.Number[0].Param[displayIndex].Current * resWidth) / 10000);
                    targetJson.Position.Param[displayIndex].Current[1] = ((position.Number[1].Param[displayIndex].Current * resHeight) / 10000);
                    targetJson.Size.Param[displayIndex].Current[0] = ((size.Number[0].Param[displayIndex].Current * resWidth) / 10000);
                    targetJson.Size.Param[displayIndex].Current[1] = ((size.Number[1].Param[displayIndex].Current * resHeight) / 10000);
                }

                // The target JSON is changed in place and returned.
                return targetJson;
            });
        }
    }
}
