/*
 * Totals how many speakers one port's manual configuration uses. For each nonzero flag in that
 * port's Current list, it takes the id of the Manual.Data entry at the same position, looks that
 * id up in a fixed table of speaker-group ids and adds the group's speaker count.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternSpeakerConfiguration
    {
        private static int GetSpeakerCount(dynamic jsonData, int portIndex)
        {
            var speakersWithCount = GetSpeakersKeyValuePairs();

            int manualCount = 0;
            // Current entries are matched to Manual.Data by index, so Data must hold at least as
            // many entries as Current.
            int currentCount = jsonData.Manual.Param[portIndex].Current.Count;
            for (int i = 0; i < currentCount; i++)
            {
                if (!(jsonData.Manual.Param[portIndex].Current[i] == 0))
                {
                    var manual = jsonData.Manual.Data[i];
                    string id = manual.id.ToString();

                    // First throws InvalidOperationException when an id is absent from the table.
                    // Example: flags set on FL_FR and LFE give 2 + 1 = 3.
                    var count = speakersWithCount.First(s => s.Key == id).Value;
                    manualCount += count;
                }
            }

            return manualCount;
        }

        private static List<KeyValuePair<string, int>> GetSpeakersKeyValuePairs()
        {
            // Each pair maps a speaker-group id to the number of speakers in that group; the list
            // is rebuilt on every call.
            var speakersWithCount = new List<KeyValuePair<string, int>>{
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FL_FR", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_LFE", 1),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FC", 1),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_RL_RR", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_RC", 1),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FLC_FRC", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_RLC_RRC", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FLW_FRW", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FLH_FRH", 2),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_TC", 1),
            new KeyValuePair<string, int>("SPEAKER_CONFIGURATION_FCH", 1)
            };
            return speakersWithCount;
        }
    }
}
