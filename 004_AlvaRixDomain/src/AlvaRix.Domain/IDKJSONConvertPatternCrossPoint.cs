/*
 * Builds an IDKJSONConvertPattern from two converters for a crosspoint device. One converter
 * writes a single property's current value into a dynamic JSON model: output routing, FN channel
 * or PinP window. The other walks the whole JSON model and rebuilds a flat list of protocol
 * commands. Both lambdas capture the switching-mode getter and the array of output indexes
 * excluded from audio selection. The switching mode is read each time a property is applied, not
 * when the pattern is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternCrossPoint
    {
        /// <summary>
        /// JSON데이터 및 APIData 변환 패턴을 생성하여 반환하는 메소드
        /// </summary>
        /// <param name="getSwitchingModeFunc"></param>
        /// <param name="invalidSelectAudioOutputs"></param>
        /// <returns></returns>
        public static IDKJSONConvertPattern Create(Func<string> getSwitchingModeFunc, params int[] invalidSelectAudioOutputs)
        {
            // 액션 델리게이트에 인라인 람다 식 설정
            var setAPIDatafromJSONDataAction = new Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic>((jsonData, portIndex, propertyData) =>
            {
                return CurrenValueToJSON(jsonData, propertyData, getSwitchingModeFunc, invalidSelectAudioOutputs);
            });

            // 함수 델리게이트에 인라인 람다 식 설정
            var getJsonDatafromAPIDataFunc = new Func<string[], dynamic, BRIVIRIOPropertyAPIData[]>((ports, jsonData) =>
            {
                return JsonToAPIData(jsonData, invalidSelectAudioOutputs);
            });

            // 변환 패턴 생성 및 반환
            return new IDKJSONConvertPattern(setAPIDatafromJSONDataAction, getJsonDatafromAPIDataFunc);
        }

        /// <summary>
        /// 현재 값을 JSON으로 변환하는 메소드
        /// </summary>
        /// <param name="jsonData"></param>
        /// <param name="propertyData"></param>
        /// <param name="getSwitchingModeFunc"></param>
        /// <param name="invalidSelectAudioOutputs"></param>
        /// <returns></returns>
        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData,Func<string> getSwitchingModeFunc, params int[] invalidSelectAudioOutputs)
        {
            // 입려 포트의 OUTPUT포트 채널 확인
            if (propertyData.Command_id[0].Contains("CHANNEL_SELECT_OUT"))
            {
                // OUT 입력 포트 검출
                var regex = new Regex(@"[0-9]+_[0-9]+$");
                // The regex takes the trailing "digits_digits" part of the command id, so
                // "CHANNEL_SELECT_OUT_3_5" yields 3 and 5. The first number indexes the Output
                // parameter arrays and the second becomes the stored Current value.
                string[] strOutPort = regex.Match(propertyData.Command_id[0]).Value.Split('_');
                int inputPortIndex = int.Parse(strOutPort[0]);
                int outputPortIndex = int.Parse(strOutPort[1]);

                // 현재 스위칭 모드 값 저장
                int switchingMode = int.Parse(getSwitchingModeFunc());

                // 스위칭 모드 - 0
                if (switchingMode == 0)
                {
                    // Mode 0 writes the same value into both the video and the audio entry at that
                    // index.
                    jsonData.Output.Param_Video[inputPortIndex].Current = outputPortIndex;
                    jsonData.Output.Param_Audio[inputPortIndex].Current = outputPortIndex;
                }
                // 스위칭 모드 - 1
                else if (switchingMode == 1)
                {
                    // Mode 1 writes only the video entry.
                    jsonData.Output.Param_Video[inputPortIndex].Current = outputPortIndex;
                }
                // 스위칭 모드 - 2, 사용하지 않는 오디오 포트인 경우
                else if (switchingMode == 2 && invalidSelectAudioOutputs.Contains(inputPortIndex))
                {
                    // Mode 2 writes video only when the index is in the excluded-audio list.
                    jsonData.Output.Param_Video[inputPortIndex].Current = outputPortIndex;
                }
                else
                {
                    // This branch runs for mode 2 with a non-excluded index, and also for any mode
                    // other than 0, 1 or 2.
                    jsonData.Output.Param_Audio[inputPortIndex].Current = outputPortIndex;
                }
            }
            // 입력 포트의 FN 채널 확인
            else if (propertyData.Command_id[0].Contains("CHANNEL_SELECT_FN"))
            {
                var regex = new Regex(@"[0-9]+$");
                int fnIndex = int.Parse(regex.Match(propertyData.Command_id[0]).Value);

                // The FN number in the id is 1-based, so an id ending in 2 writes Param[1].
                // Current receives the raw string value, not a parsed number.
                jsonData.FN.Param[fnIndex - 1].Current = propertyData.CurrentValue[0];
            }
            //윈도우 표시
            else if (propertyData.Command_id[0].Contains("WINDOW_DISPLAY_PINP"))
            {
                var regex = new Regex(@"[0-9]+$");
                int pinpIndex = int.Parse(regex.Match(propertyData.Command_id[0]).Value);
                // The value is inverted: "1" is stored as 0, and anything else is stored as 1.
                // JsonToAPIData applies the same inversion in reverse, so a round trip keeps the
                // original device value.
                int windowValue = propertyData.CurrentValue[0] == "1" ? 0 : 1;
                jsonData.Window.Param[pinpIndex - 1].Current = windowValue;
            }

            return jsonData;
        }

        /// <summary>
        /// JSON데이터를 전용 프로토콜 데이터로 변환하는 메소드
        /// </summary>
        /// <param name="jsonData"></param>
        /// <param name="invalidSelectAudioOutputs"></param>
        /// <returns></returns>
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(dynamic jsonData, params int[] invalidSelectAudioOutputs)
        {
            var apiDataList = new List<BRIVIRIOPropertyAPIData>();

            // The count of Output.Data sets how many entries of Param_Video and Param_Audio are
            // read. Both arrays must be at least that long.
            int arrLength = (int)jsonData.Output.Data.Count;

            // The command order matters. The video mode command comes first, followed by one
            // crosspoint per output, then the audio mode command and its crosspoints. This way
            // each mode command precedes the crosspoints it governs.
            apiDataList.Add(new BRIVIRIOPropertyAPIData("SWITCHING_MODE_VIDEO", "1", ""));
            for (int index = 0; index <= arrLength - 1; index++)
            {
                // Index 2 with a video Current of 4 produces "CHANNEL_SELECT_OUT_2_4", the same
                // form that CurrenValueToJSON parses.
                string command_id = string.Join("_", "CHANNEL_SELECT_OUT", index, jsonData.Output.Param_Video[index].Current);
                apiDataList.Add(new BRIVIRIOPropertyAPIData(new string[] { command_id }, new string[] { "" }, ""));
            }
            apiDataList.Add(new BRIVIRIOPropertyAPIData("SWITCHING_MODE_AUDIO", "2", ""));
            for (int index = 0; index <= arrLength - 1; index++)
            {
                // An audio crosspoint is skipped for excluded indexes and for entries whose
                // Current is "255". That output therefore sends no audio command.
                if (!invalidSelectAudioOutputs.Contains(index) && (string)jsonData.Output.Param_Audio[index].Current != "255")
                {
                    string command_id = string.Join("_", "CHANNEL_SELECT_OUT", index, jsonData.Output.Param_Audio[index].Current);
                    apiDataList.Add(new BRIVIRIOPropertyAPIData(new string[] { command_id }, new string[] { "" }, ""));
                }
            }

            // Each window command uses the id stored in Window.Data. It pairs that id with the
            // Param entry at the same index.
            int atLength = (int)jsonData.Window.Data.Count;
            for (int index = 0; index <= atLength - 1; index++)
            {
                string id = jsonData.Window.Data[index].id;

                int value = jsonData.Window.Param[index].Current.ToString() == "1" ? 0 : 1;
                apiDataList.Add(new BRIVIRIOPropertyAPIData(new string[] { id }, new string[] { value.ToString() }, ""));
            }


            return apiDataList.ToArray();
        }
    }
}
