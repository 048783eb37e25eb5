/*
 * Builds a link pattern whose callback rewrites each parameter's four crop values in targetJson,
 * scaling baseJson's Number values by the image size, where 10000 stands for the full width or
 * height.
 */
using System.Drawing;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternCropToImageDisp
    {
        public static IDKJSONLinkPattern Create(Func<int, ResolutionPixel> getResolutionFunc)
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {   
                // The loop count comes from Position, so Size, Crop and each baseJson Number entry
                // need at least that many Params.
                int paramCount = targetJson.Position.Param.Count;
                for (int cnrIdx = 0; cnrIdx < paramCount; cnrIdx++)
                {
                    getResolutionFunc(cnrIdx);
                    int sizeX = targetJson.Size.Param[cnrIdx].Current[0];
                    int sizeY = targetJson.Size.Param[cnrIdx].Current[1];
                    int cropCount = targetJson.Crop.Param[cnrIdx].Current.Count;
                    // Indices 0 and 1 scale by width, 2 and 3 by height; for example 2500 * 1920 /
                    // 10000 = 480.
                    targetJson.Crop.Param[cnrIdx].Current[0] = baseJson.Number[0].Param[cnrIdx].Current * sizeX / 10000;
                    targetJson.Crop.Param[cnrIdx].Current[1] = baseJson.Number[1].Param[cnrIdx].Current * sizeX / 10000;
                    targetJson.Crop.Param[cnrIdx].Current[2] = baseJson.Number[2].Param[cnrIdx].Current * sizeY / 10000;
                    targetJson.Crop.Param[cnrIdx].Current[3] = baseJson.Number[3].Param[cnrIdx].Current * sizeY / 10000;
                }
                // Returns the same targetJson object, changed in place.
                return targetJson;
            });
        }
    }
}
