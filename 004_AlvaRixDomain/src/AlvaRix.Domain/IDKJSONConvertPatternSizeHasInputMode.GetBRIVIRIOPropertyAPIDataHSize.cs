/*
 * Builds a property update for one port, pairing three ids with the scaled horizontal size, a
 * display value and a zero.
 */
using AngleSharp.Dom;
using BRIVIRIO.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternSizeHasInputMode
    {
        private static BRIVIRIOPropertyAPIData GetBRIVIRIOPropertyAPIDataHSize(dynamic jsonData, int scale, dynamic imageDispJson, string port, int portIndex)
        {
            // int.Parse throws on non-integer text; the result is held as a double so the division
            // below is fractional.
            double hsize = int.Parse(jsonData.Number[0].Param[portIndex].Current.ToString());
            var reduceScale = scale;
            // Example: 300 with scale 2 gives "150.00".
            var size_x = (hsize / reduceScale / 1.0).ToString("F");
            string h1_id = imageDispJson.Size.Param[portIndex].Current[0];
            string h2_id = jsonData.Number[0].Data.id;
            string h3_id = jsonData.Link.Data.id;
            // The ids pair by position with the values below.
            string[] property_id = new string[3] { h2_id, string.Join("_", new string[] { h2_id, "dot" }), h3_id };
            string[] property_value = new string[3] { size_x, h1_id, "0" };
            return new BRIVIRIOPropertyAPIData(property_id, property_value, port, false);
        }
    }
}
