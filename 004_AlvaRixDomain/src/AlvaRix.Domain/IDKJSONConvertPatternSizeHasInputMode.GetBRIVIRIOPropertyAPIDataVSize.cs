/*
 * Builds a property record for one port from two JSON sources: a time value divided by a scale and
 * formatted as text, plus an image path, keyed by an id and by that id with "_dot" appended.
 */
using BRIVIRIO;
using System.Linq;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternSizeHasInputMode
    {
        private static BRIVIRIOPropertyAPIData GetBRIVIRIOPropertyAPIDataVSize(dynamic jsonData, int scale, dynamic imageDispJson, string port, int portIndex)
        {
            int actTime = int.Parse(jsonData.Number[1].Param[portIndex].Current.ToString());
            // Casting to double avoids integer truncation, so actTime 250 with scale 100 gives
            // "2.50" under a culture using two decimal digits.
            string actLength = (actTime / (double)scale / 1.0).ToString("F");
            string imagePath = imageDispJson.Size.Param[portIndex].Current[1];
            string id = jsonData.Number[1].Data.id;
            string idDot = string.Join("_", new string[] { id, "dot" });

            // Names pair with contents by position: id with the length, idDot with the image path.
            string[] recordClassNames = { id, idDot };
            string[] contents = { actLength, imagePath };

            BRIVIRIOPropertyAPIData data = new BRIVIRIOPropertyAPIData(recordClassNames, contents, port, false);
            return data;
        }
}
}
