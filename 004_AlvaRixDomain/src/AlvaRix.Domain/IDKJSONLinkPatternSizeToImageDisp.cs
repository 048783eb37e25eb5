/*
 * Builds link patterns that set each target Size entry from the base's two Number arrays scaled by
 * a resolution: by entry index in Create, or by one fixed port index in the other.
 */
using BRIVIRIO;
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternSizeToImageDisp
    {
        public static IDKJSONLinkPattern Create(Func<int, ResolutionPixel> getResolutionFunc)
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // The entry count comes from Position, so Size.Param and both Number[].Param lists
                // need at least that many entries.
                int count = targetJson.Position.Param.Count;
                for (int i = 0; i < count; i++)
                {
                    var data = getResolutionFunc(i);
                    var horizontal = data.Horizontal;
                    var vertical = data.Vertical;

                    // Number values act as ten-thousandths of the resolution: 5000 with a
                    // horizontal of 1920 gives 5000*1920/10000 = 960; integer operands truncate
                    // the result.
                    targetJson.Size.Param[i].Current[0] = baseJson.Number[0].Param[i].Current * horizontal / 10000;
                    targetJson.Size.Param[i].Current[1] = baseJson.Number[1].Param[i].Current * vertical / 10000;
                }
                return targetJson;
            });
        }

        public static IDKJSONLinkPattern CreateReferResolutionFixed(Func<int, ResolutionPixel> getResolutionFunc, int referResolutionPortIndex)
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // The resolution is fetched once per call, before the loop, so every entry uses
                // the referenced port's size.
                var referData = getResolutionFunc(referResolutionPortIndex);
                var referHorizontal = referData.Horizontal;
                var referVertical = referData.Vertical;
                int count = targetJson.Position.Param.Count;
                for (int i = 0; i < count; i++)
                {
                    targetJson.Size.Param[i].Current[0] = baseJson.Number[0].Param[i].Current * referHorizontal / 10000;
                    targetJson.Size.Param[i].Current[1] = baseJson.Number[1].Param[i].Current * referVertical / 10000;
                }
                return targetJson;
            });
        }
    }
}
