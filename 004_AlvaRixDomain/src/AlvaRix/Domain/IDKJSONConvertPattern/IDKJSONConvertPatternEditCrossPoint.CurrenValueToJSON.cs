using AlvaRix.Utilities;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternEditCrossPoint
    {
        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData)
        {
            var IDArray = propertyData.Command_id;
            var nameHex = propertyData.CurrentValue[1];

            Regex regex = new Regex(@"[A-Z0-9]{2}");
            byte[] fontbytes = regex.Matches(nameHex).Select(asciiChar => (byte)int.Parse(asciiChar.Value, System.Globalization.NumberStyles.HexNumber)).ToArray();
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            Regex rg = new Regex(@"^[A-Z]+");
            Regex regName = new Regex(@"[0-9]+");

            int id = int.Parse(regName.Match(IDArray[0]).Value);

            jsonData.Name[id - 1].Current = asciiEncoding.GetString(fontbytes);

            for (int iter = 2; iter <= (IDArray.Length - 2); iter++)
            {
                MatchCollection matches = rg.Matches(propertyData.Command_id[iter]);
                MatchCollection matcheNum = regName.Matches(propertyData.Command_id[iter].Replace(matches[0].Value, ""));

                int value = int.Parse(matcheNum[1].Value);
                string key = matches[0].Value;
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
                    jsonData.AudioParam[id - 1].Current[index] = dataFound;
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
