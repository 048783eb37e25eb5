/*
 * Decodes a device property reply into the dynamic JSON model. A hex-encoded ASCII name is stored
 * in the Name entry for the 1-based number in the first command id. Each middle command id selects
 * a VideoAudioData entry and stores it in the VIDEO, AUDIO or PINP cross point slot for that
 * number. The two entry points differ only in whether all audio selections share slot 0.
 */
using Newtonsoft.Json;
using AlvaRix.Utilities;
using System;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternEditCrossPoint
    {
        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData)
            => CurrenValueToJSON(jsonData, propertyData, false);

        private static dynamic CurrenValueToJSONVideoWindow(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData)
            => CurrenValueToJSON(jsonData, propertyData, true);

        /// <summary>The video window form keeps one audio selection per memory; the other form one per output.</summary>
        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData, bool oneAudio)
        {
            var IDArray = propertyData.Command_id;
            var nameHex = propertyData.CurrentValue[1];

            Regex regex = new Regex(@"[A-Z0-9]{2}");
            // Each pair of uppercase hex digits becomes one byte, and the bytes are then read as
            // ASCII text.
            byte[] fontbytes = regex.Matches(nameHex).Select(asciiChar => (byte)int.Parse(asciiChar.Value, System.Globalization.NumberStyles.HexNumber)).ToArray();
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            Regex rg = new Regex(@"^[A-Z]+");
            Regex regName = new Regex(@"[0-9]+");

            // The first digit run is 1-based, so "4" addresses index 3 of each parameter list.
            int id = int.Parse(regName.Match(IDArray[0]).Value);

            jsonData.Name[id - 1].Current = asciiEncoding.GetString(fontbytes);

            // Skips the first two command ids and the last one. Each remaining id reads as
            // letters, digits, underscore, digits, underscore, then the setting id.
            for (int iter = 2; iter <= (IDArray.Length - 2); iter++)
            {
                MatchCollection matches = rg.Matches(propertyData.Command_id[iter]);
                MatchCollection matcheNum = regName.Matches(propertyData.Command_id[iter].Replace(matches[0].Value, ""));

                int value = int.Parse(matcheNum[1].Value);
                string key = matches[0].Value; //채널
                // For "VIDEO2_3_src" the key is VIDEO, the value is 3 (index 2) and the setting id
                // is "src".
                string crossPointSettingID = propertyData.Command_id[iter].Replace(matches[0].Value + matcheNum[0]?.ToString() + "_" + matcheNum[1]?.ToString() + "_", "");

                Func<dynamic, bool> predicate = data => data.id == crossPointSettingID;
                var dataFound = DynamicHelper.ForIndex(jsonData.VideoAudioData, predicate);

                var index = value - 1;
                if (key == "VIDEO")
                {
                    jsonData.VideoParam[id - 1].Current[index] = dataFound;
                }

                if (key == "AUDIO")
                {
                    // With oneAudio every AUDIO entry writes slot 0, so the last one in the loop
                    // wins.
                    jsonData.AudioParam[id - 1].Current[oneAudio ? 0 : index] = dataFound;
                }

                if (key == "PINP")
                {
                    jsonData.PinPVideoParam[id - 1].Current[index] = dataFound;
                }
            }

            return jsonData;
        }
    }
}
