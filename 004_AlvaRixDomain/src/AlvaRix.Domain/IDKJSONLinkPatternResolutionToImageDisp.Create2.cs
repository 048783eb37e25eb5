/*
 * Builds a link pattern that, when run, converts position, size and crop values into pixels for
 * chosen image displays, treating each source value as ten-thousandths of a resolution. Each
 * (image number, parameter index) pair looks up a resolution through the supplied function. It
 * then writes the scaled values into the target JSON at that index, and the delegate returns the
 * target.
 */
using AlvaRix.Utilities;
using BRIVIRIO.Utility;
using System.Collections.Generic;
using System.Linq;


namespace AlvaRix.Domain
{
    internal partial class IDKJSONLinkPatternResolutionToImageDisp
    {
        public static IDKJSONLinkPattern Create2(System.Func<int, ResolutionPixel> getResolutionFunc, System.Func<object> getPositionFunc, System.Func<object> getSizeFunc, System.Func<object> getCropFunc, IEnumerable<(int, int)> resolutionImageDispIndexPairs)
        {


            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {

                // The pairs are enumerated each time the delegate runs, not when Create2 is
                // called, so a lazy sequence reflects its contents at run time.
                var length = resolutionImageDispIndexPairs.Count();
                var tupleArray = resolutionImageDispIndexPairs.ToArray();

                for (int i = 0; i <= length - 1; i++)
                {
                    var imageNum = tupleArray[i].Item1;

                    var resolutionPixel = getResolutionFunc(imageNum);
                    var resolutionX = resolutionPixel.Horizontal;
                    var resolutionY = resolutionPixel.Vertical;

                    // The three getters are called again for every pair, and their results are
                    // dynamic, so member names are resolved only at run time.
                    dynamic vector4Position = getPositionFunc();
                    dynamic vector2Size = getSizeFunc();
                    dynamic vector4Crop = getCropFunc();
                    var index = tupleArray[i].Item2;

                    // Multiplication comes before the division by 10000: a value of 5000 at
                    // horizontal resolution 1920 gives 9,600,000 / 10000 = 960 pixels.
                    targetJson.Position.Param[index].Current[0] = (vector4Position.Number[0].Param[index].Current * resolutionX) / 10000;
                    targetJson.Position.Param[index].Current[1] = (vector4Position.Number[1].Param[index].Current * resolutionY) / 10000;

                    targetJson.Size.Param[index].Current[0] = (vector2Size.Number[0].Param[index].Current * resolutionX) / 10000;
                    targetJson.Size.Param[index].Current[1] = (vector2Size.Number[1].Param[index].Current * resolutionY) / 10000;

                    targetJson.Crop.Param[index].Current[0] = (vector4Crop.Number[0].Param[index].Current * resolutionX) / 10000;
                    targetJson.Crop.Param[index].Current[1] = (vector4Crop.Number[1].Param[index].Current * resolutionX) / 10000;
                    targetJson.Crop.Param[index].Current[2] = (vector4Crop.Number[2].Param[index].Current * resolutionY) / 10000;
                    targetJson.Crop.Param[index].Current[3] = (vector4Crop.Number[3].Param[index].Current * resolutionY) / 10000;

                }

                // The target object passed in is modified in place and returned.
                return targetJson;
            });
        }
    }
}
