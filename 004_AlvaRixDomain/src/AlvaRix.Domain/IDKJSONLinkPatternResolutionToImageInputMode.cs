/*
 * Builds a link pattern whose callback fills each input-mode resolution entry of the target JSON
 * with horizontal and vertical pixel counts from the supplied lookup, then returns that same
 * target object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 入力モードの各解像度に解像度情報（水平・垂直）を設定する解像度変換パターン
    /// </summary>
    internal class IDKJSONLinkPatternResolutionToImageInputMode
    {
        public static IDKJSONLinkPattern Create(Func<int, ResolutionPixel> getResolutionFunc, int resolutionIndexMax)
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                // The bound is inclusive, so resolutionIndexMax 3 writes entries 0 to 3; Active
                // needs at least resolutionIndexMax + 1 entries.
                for (int resolutionIndex = 0; resolutionIndex <= resolutionIndexMax; resolutionIndex++)
                {
                    var resolution = getResolutionFunc(resolutionIndex);

                    // Within Current, slot 0 holds the horizontal value and slot 1 the vertical
                    // value.
                    targetJson.Active[resolutionIndex].Current[0] = resolution.Horizontal;

                    targetJson.Active[resolutionIndex].Current[1] = resolution.Vertical;
                }

                return targetJson;
            }
            );
        }
    }
}
