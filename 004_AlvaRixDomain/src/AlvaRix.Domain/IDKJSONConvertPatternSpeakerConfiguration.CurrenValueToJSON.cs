/*
 * Writes one port's current property values into a dynamic speaker configuration: each command id
 * is looked up in the Manual, Mode and Auto data lists, and the matches update that port's Current
 * entries, after which the Auto selection may be reset from the speaker count.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternSpeakerConfiguration
    {

        static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex,BRIVIRIOPropertyAPIData propertyData)
        {
            for (int i = 0; i <= propertyData.Command_id.Length - 1; i++)
            {
                Func<dynamic, bool> predicate = (data) => data.id == propertyData.Command_id[i];
                int index = DynamicHelper.ForIndex(jsonData.Manual.Data, predicate);
                if (0 <= index)
                {
                    // CurrentValue is read at the same position as Command_id, and int.Parse
                    // throws if the text is not an integer.
                    jsonData.Manual.Param[portIndex].Current[index] = int.Parse(propertyData.CurrentValue[i]);
                }

                foreach (var item in new string[] { "Mode", "Auto" })
                {
                    int patterIndex = DynamicHelper.ForIndex(jsonData[item].Data, predicate);
                    if (0 <= patterIndex)
                    {
                        // For Mode and Auto, Current holds the position of the matched entry, not
                        // the value itself.
                        jsonData[item].Param[portIndex].Current = patterIndex;
                    }
                }

            }

            if (propertyData.Command_id.Length == 11)
            {
                int currSpeakerCount =   GetSpeakerCount(jsonData,portIndex);//-- (프로토콜 규약  Count =현재보유 스피커 수 +1 이므로 실제 Count = 보유스피커 수 )

              
                // A speaker count of 3 gives Current 2.
                jsonData.Auto.Param[portIndex].Current = currSpeakerCount-1;
            }

          

            // Runs after the Auto override above, so SetAutoSpeakers sees the updated values.
            if (jsonData.Mode.Param[portIndex].Current == 0)
            {
                SetAutoSpeakers(jsonData, portIndex);
            }

            return jsonData;

        }
    }

}
