/*
 * Turns the automatic speaker choice of a port into manual on/off flags by walking the manual
 * entries in order and switching each one on while its speaker count still fits the remaining
 * budget.
 */
using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternSpeakerConfiguration
    {
        private static void SetAutoSpeakers(dynamic jsonData, int portIndex)
        {
            var speakersWithCount = GetSpeakersKeyValuePairs();

            // The budget is the Auto current value plus one. For example, 2 gives 3, and speaker
            // counts 2, 2, 1 give flags 1, 0, 1.
            int restCount = (int)jsonData.Auto.Param[portIndex].Current + 1;
            int currentCount = jsonData.Manual.Param[portIndex].Current.Count;
            for (int i = 0; i < currentCount; i++)
            {
                var manual = jsonData.Manual.Data[i];
                string id = manual.id.ToString();

                // First throws when an id has no entry in the speaker pairs.
                var count = speakersWithCount.First(s => s.Key == id).Value;
                if (count <= restCount)
                {
                    jsonData.Manual.Param[portIndex].Current[i] = 1;
                    restCount -= count;
                }
                else
                {
                    jsonData.Manual.Param[portIndex].Current[i] = 0;
                }
            }
        }
    }
}
