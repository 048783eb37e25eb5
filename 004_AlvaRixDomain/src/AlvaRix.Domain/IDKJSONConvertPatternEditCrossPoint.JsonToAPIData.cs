/*
 * Builds one BRIVIRIOPropertyAPIData per element of jsonData.Data, pairing a parameter-ID array
 * with a value array of the same order and length. Each record holds the entry's position, a
 * hex-encoded color, video/audio/PinP slot selections and a closing button entry.
 */
using AlvaRix.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternEditCrossPoint
    {
        /// <summary>
        /// jsonData is dynamic, so missing members or short arrays fail only at run time.
        /// </summary>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(dynamic jsonData)
        {
            List<BRIVIRIOPropertyAPIData> apiDatas = new List<BRIVIRIOPropertyAPIData>();
            for (int index = 0; index < jsonData.Data.Count; index++)
            {
                string originCount = jsonData.Data[index].id;
                string newCount = index.ToString();
                string colorID = jsonData.Name[index].id;
                string backColor = jsonData.Name[index].Current;
                byte[] colorAsAscii = Encoding.ASCII.GetBytes(backColor);
                // Each ASCII byte becomes two uppercase hex digits, e.g. "Red" gives bytes 52 65
                // 64 and so "526564".
                string hexbackColor = string.Join("", colorAsAscii.Select(s => $"{s:X2}"));
                // The slot count comes from VideoParam[0] for every entry, so each entry's
                // VideoParam, AudioParam and PinPVideoParam lists need at least that many items.
                int videoCount = jsonData.VideoParam[0].Current.Count;
                List<string> videoNames = new List<string>();
                List<string> videoIDs = new List<string>();
                for (int i = 0; i < videoCount; i++)
                {
                    string videoID = jsonData.VideoParam[index].Current[i];
                    // Each selection ID is parsed as an index into VideoAudioData, so a
                    // non-numeric ID throws.
                    string videoName = "VIDEO" + i.ToString() + "_" + jsonData.VideoAudioData[int.Parse(videoID)].id;
                    videoNames.Add(videoName);
                    videoIDs.Add(videoID);
                    string audioID = jsonData.AudioParam[index].Current[i];
                    string audioName = "AUDIO" + i.ToString() + "_" + jsonData.VideoAudioData[int.Parse(audioID)].id;
                    // Names and IDs are added in step, three per slot in VIDEO, AUDIO, PINP order,
                    // which keeps the two lists aligned.
                    videoNames.Add(audioName);
                    videoIDs.Add(audioID);
                    string pinpID = jsonData.PinPVideoParam[index].Current[i];
                    string pinpName = "PINP" + i.ToString() + "_" + jsonData.VideoAudioData[int.Parse(pinpID)].id;
                    videoNames.Add(pinpName);
                    videoIDs.Add(pinpID);
                }
                string button = jsonData.Button.id;
                string type = "1";
                // The original id pairs with the entry's new index and the color id with its hex
                // value.
                List<string> parameterID = new List<string>() { originCount, colorID };
                parameterID.AddRange(videoNames);
                parameterID.Add(button);
                List<string> parameterValue = new List<string>() { newCount, hexbackColor };
                parameterValue.AddRange(videoIDs);
                // The button id pairs with the constant "1" appended here.
                parameterValue.Add(type);
                var newAPIData = new BRIVIRIOPropertyAPIData(parameterID.ToArray(), parameterValue.ToArray(), "", false);
                apiDatas.Add(newAPIData);
            }
            return apiDatas.ToArray();
        }
    }
}
