/*
 * Builds the conversion pattern for the test tone. One function writes a property's command ids
 * into the JSON as selected list indices. The other reads each used port's selected tone and
 * speaker back as property data. Ports named in unUsedPorts are skipped only when reading back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternTestTone
    {
        public static IDKJSONConvertPattern Create(params string[] unUsedPorts)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> propertySetTargetJsonFunc = (jsonData, portIndex, propertyData) =>
            {
                for (int i = 0; i <= propertyData.Command_id.Length - 1; i++)
                {
                    // Each command id is looked up in both lists. A match in either list sets that
                    // list's current index, and an id found in neither list changes nothing.
                    Func<dynamic, bool> where = data => data.id == propertyData.Command_id[i];

                    int toneIndex = DynamicHelper.ForIndex(jsonData.TestTone.Data, where);
                    // Only a non-negative index is stored.
                    if (0 <= toneIndex)
                    {
                        jsonData.TestTone.Param[portIndex].Current = toneIndex;
                    }

                    int speakerIndex = DynamicHelper.ForIndex(jsonData.ToneSpeaker.Data, where);
                    if (0 <= speakerIndex)
                    {
                        jsonData.ToneSpeaker.Param[portIndex].Current = speakerIndex;
                    }
                }
                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFromTargetJsonFunc = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> p = new List<BRIVIRIOPropertyAPIData>();
                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    string portName = ports[i];
                    // Param is indexed by the port's position in ports, so skipping an unused port
                    // does not shift the indices of later ports.
                    if (!unUsedPorts.Contains(portName))
                    {
                        int tone = json.TestTone.Param[i].Current;
                        int speaker = json.ToneSpeaker.Param[i].Current;
                        // Ids and values pair up with the tone first and the speaker second. For
                        // example, tone 2 and speaker 0 give the values "2" and "0".
                        string[] ids = new string[] { json.TestTone.Data[tone].id, json.ToneSpeaker.Data[speaker].id };
                        string[] values = new string[] { tone.ToString(), speaker.ToString() };
                        p.Add(new BRIVIRIOPropertyAPIData(ids, values, portName, false));
                    }
                }
                return p.ToArray();
            };

            return new IDKJSONConvertPattern(propertySetTargetJsonFunc, getPropertyFromTargetJsonFunc, 0);
        }
    }
}
