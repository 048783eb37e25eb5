/*
 * Converts dynamic JSON with Mode, Auto and Manual sections into API data entries, one group per
 * port in order. Each port gets a mode entry, then either one auto-pattern entry or one combined
 * manual entry.
 */
using System.Collections.Generic;
using AlvaRix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternSpeakerConfiguration
    {
        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(string[] ports, dynamic jsonData)
        {
            List<BRIVIRIOPropertyAPIData> ret = new List<BRIVIRIOPropertyAPIData>();
            for(int i = 0; i < ports.Length; i++)
            {
                var port = ports[i];
                // The loop stops at the first port with no Manual.Param entry, so 3 ports with 2
                // entries yield data for ports 0 and 1 only.
                if (jsonData.Manual.Param.Count - 1 < i)
                {
                    break;
                }

                string portMode = jsonData.Mode.Param[i].Current;
                // The Current string is both the stored value and the index into Mode.Data;
                // int.Parse throws if it is not numeric.
                int modeIndex = int.Parse(portMode);
                string id = jsonData.Mode.Data[modeIndex].id;
                ret.Add(new BRIVIRIOPropertyAPIData(id, portMode, port, false));

                // Mode index 0 takes the Auto path; any other index takes the Manual path.
                if (modeIndex == 0)
                {
                    string autoPattern = jsonData.Auto.Param[i].Current;
                    string autoId = jsonData.Auto.Data[int.Parse(autoPattern)].id;
                    ret.Add(new BRIVIRIOPropertyAPIData(autoId, autoPattern, port, false));
                }
                else
                {
                    var ids = new List<string>();
                    var availableValues = new List<string>();
                    for (int j = 0; j <= jsonData.Manual.Param[i].Current.Count - 1; j++)
                    {
                        string dataAvailable = jsonData.Manual.Param[i].Current[j];
                        // The jth value is paired with the jth Manual.Data id, so Manual.Data
                        // needs at least as many entries as Current.
                        string dataId = jsonData.Manual.Data[j].id;
                        availableValues.Add(dataAvailable);
                        ids.Add(dataId);
                    }
                    ret.Add(new BRIVIRIOPropertyAPIData(ids.ToArray(), availableValues.ToArray(), port, false));
                }
            }
            return ret.ToArray();
        }
    }
}
