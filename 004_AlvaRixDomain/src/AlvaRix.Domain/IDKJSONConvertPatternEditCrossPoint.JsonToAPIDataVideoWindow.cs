/*
 * Converts a dynamic server JSON object into one BRIVIRIOPropertyAPIData per entry of Data. For
 * pattern i, it reads the ids in Data and Name, the name text, and the key lists in VideoParam[i]
 * and AudioParam[i], and looks each key up in VideoAudioData. It builds two parallel string lists:
 * one with labelled lookups ending in Button.id, and one with the index, the hex-encoded name, the
 * raw keys and "1".
 */
using AlvaRix.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternEditCrossPoint
    {
        //1. 서버에서 출력층 페이지에 출력될 JSON String의 Property Label을 파악하여, Label별로 따로 적재.
        //[IN] jsonData: 서버 응답 출력층 JSON object.
        //[OUT] BRIVIRIOPropertyAPIData[i]: JSON에 적재된 i번째 Pattern의 CrossPoint Video/Audio 정보
        private static BRIVIRIOPropertyAPIData[] JsonToAPIDataVideoWindow(dynamic jsonData)
        {
            List<BRIVIRIOPropertyAPIData> res = new List<BRIVIRIOPropertyAPIData>();
            for (int i = 0; i <= (int)jsonData.Data.Count - 1; i++)
            {
                string patternNumberArr = (string)jsonData.Data[i].id;
                string patternIndex = i.ToString();
                string type = (string)jsonData.Name[i].id;
                string patternName = (string)jsonData.Name[i].Current;
                byte[] nameBytes = Encoding.ASCII.GetBytes(patternName);
                // ASCII bytes as two uppercase hex digits each, e.g. "AB" becomes "4142";
                // non-ASCII characters encode as 3F.
                var hexString = string.Join("", nameBytes.Select(s => string.Format("{0:X2}", s)));

                // Taken from pattern 0 for every pattern, so each VideoParam[i].Current needs at
                // least this many keys.
                int videoParamLen = (int)jsonData.VideoParam[0].Current.Count;

                List<string> rcvAPI = new List<string>();
                List<string> reqAPI = new List<string>();

                //VIDEO
                for (int j = 0; j <= videoParamLen - 1; j++)
                {
                    string key = (string)jsonData.VideoParam[i].Current[j];

                    // The key must parse as an int index, e.g. j=1 and key "3" give "VIDEO1_" plus
                    // VideoAudioData[3].id.
                    string value = "VIDEO" + j.ToString() + "_" + jsonData.VideoAudioData[int.Parse(key)].id;

                    rcvAPI.Add(value);
                    reqAPI.Add(key);

                    // One audio entry goes directly after VIDEO0, giving the order VIDEO0, AUDIO0,
                    // VIDEO1, and so on, in both lists.
                    if (j == 0)
                    {
                        string value1 = (string)jsonData.AudioParam[i].Current[0];
                        string value2 = "AUDIO0_" + jsonData.VideoAudioData[int.Parse(value1)].id;

                        rcvAPI.Add(value2);
                        reqAPI.Add(value1);
                    }
                }
                string button = (string)jsonData.Button.id;
                string obj_id = "1";

                List<string> listRequest = new List<string>() { patternNumberArr, type};
                listRequest.AddRange(rcvAPI);
                listRequest.Add(button);

                List<string> listResponse = new List<string> { patternIndex, hexString};
                listResponse.AddRange(reqAPI);
                listResponse.Add(obj_id);


                BRIVIRIOPropertyAPIData apiData = new BRIVIRIOPropertyAPIData(
                    listRequest.ToArray(),
                    listResponse.ToArray(),
                    "",
                    false);

                res.Add(apiData);
                
            }

            return res.ToArray();

        }
    }
}
