/*
 * Collects the size property data of each port in order, taking H size and V size entries from
 * helper methods and adding an H/V link entry when that port's link is on. Scale and the image
 * display JSON are passed unchanged to every helper.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using AngleSharp.Common;
using static System.Net.Mime.MediaTypeNames;
using System.Diagnostics.Metrics;
using System.Web;
using System.Dynamic;
using AlvaRix.Domain;
using BRIVIRIO.Utility;
using Newtonsoft.Json;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternSizeHasInputMode
    {
        /// <summary>
        /// PItem 取得
        /// </summary>
        /// <param name="ports"></param>
        /// <returns></returns>
        private static List<BRIVIRIOPropertyAPIData> GetBRIVIRIOPropertyAPIDataList(string[] ports, dynamic jsonData, int scale, dynamic imageDispJson)
        {
            List<BRIVIRIOPropertyAPIData> designBRIVIRIOPropertyAPIDatas = new List<BRIVIRIOPropertyAPIData>();

            // ラインごとに順番に
            for (int i = 0; i < ports.Length; i++)
            {
                var designPortNumber = ports[i];

                // Stops at the first port without a Link entry, so later ports are dropped.
                if (jsonData.Link.Param.Count - 1 < i)
                {
                    break;
                }

                string linkValue = jsonData.Link.Param[i].Current;

                designBRIVIRIOPropertyAPIDatas.Add(GetBRIVIRIOPropertyAPIDataHSize(jsonData, scale, imageDispJson, designPortNumber, i));
                designBRIVIRIOPropertyAPIDatas.Add(GetBRIVIRIOPropertyAPIDataVSize(jsonData, scale, imageDispJson, designPortNumber, i));
                // Only the text 1 counts as linked; with link values 1 and 0 for two ports, five
                // entries result.
                if (linkValue == "1")
                {
                    designBRIVIRIOPropertyAPIDatas.Add(GetBRIVIRIOPropertyAPIDataHVLink(jsonData, scale, imageDispJson, designPortNumber, i));
                }
            }
            return designBRIVIRIOPropertyAPIDatas;
        }
    }
}
