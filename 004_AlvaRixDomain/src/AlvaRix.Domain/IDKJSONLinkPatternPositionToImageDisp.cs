/*
 * Builds IDKJSONLinkPattern delegates that write scaled X/Y values from baseJson into targetJson's
 * Position entries, using a resolution from getResolutionFunc. Create looks up a resolution per
 * entry index, while CreateReferResolutionFixed uses one port's resolution for every entry.
 */
using BRIVIRIO.Utility;
using Newtonsoft.Json;
using System;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 座標を指定画像解像度でスケールさせるIDKJSONLinkPatternクラスを返すDisp
    /// </summary>
    internal class IDKJSONLinkPatternPositionToImageDisp
    {
        /// <summary>
        /// 座標を指定画像解像度でスケールさせるIDKJSONLinkPatternクラスを返す
        /// </summary>
        /// <param name="getResolutionFunc">指定ポートの画像サイズを取得する関数</param>
        /// <returns>IDKJSONLinkPattern</returns>
        public static IDKJSONLinkPattern Create(Func<int, ResolutionPixel> getResolutionFunc)
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // The loop count comes from targetJson, so baseJson's Number[0] and Number[1] need
                // at least as many Param entries.
                int maxLength = targetJson.Position.Param.Count;
                for (int i = 0; i <= maxLength - 1; i++)
                {
                    // The resolution is fetched with the loop index i, so entry i is scaled by the
                    // resolution returned for i.
                    var tResolution = getResolutionFunc(i);
                    int tResX = tResolution.Horizontal;
                    int tResY = tResolution.Vertical;
                    // Multiplication comes before division, e.g. 5000 with horizontal 1920 gives
                    // 5000 * 1920 / 10000 = 960; Number[0] feeds X and Number[1] feeds Y.
                    targetJson.Position.Param[i].Current[0] = baseJson.Number[0].Param[i].Current * tResX / 10000;
                    targetJson.Position.Param[i].Current[1] = baseJson.Number[1].Param[i].Current * tResY / 10000;
                }

                return targetJson;
            });
        }

        /// <summary>
        /// 参照画像を固定して、座標を指定画像解像度でスケールさせるIDKJSONLinkPatternを返す
        /// </summary>
        /// <param name="getResolutionFunc">指定ポートの画像サイズを取得する関数</param>
        /// <param name="referResolutionPortIndex">参照画像のポート番号</param>
        /// <returns>IDKJSONLinkPattern</returns>
        public static IDKJSONLinkPattern CreateReferResolutionFixed(Func<int, ResolutionPixel> getResolutionFunc, int referResolutionPortIndex)
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                // Fetched once per call, before the loop, so every entry shares this resolution.
                var referResolution = getResolutionFunc(referResolutionPortIndex);
                int referResX = referResolution.Horizontal;
                int referResY = referResolution.Vertical;

                int maxLength = targetJson.Position.Param.Count;
                for (int i = 0; i <= maxLength - 1; i++)
                {
                    targetJson.Position.Param[i].Current[0] = baseJson.Number[0].Param[i].Current * referResX / 10000;
                    targetJson.Position.Param[i].Current[1] = baseJson.Number[1].Param[i].Current * referResY / 10000;
                }

                // targetJson is modified in place and that same object is returned.
                return targetJson;
            });
        }
    }
}
