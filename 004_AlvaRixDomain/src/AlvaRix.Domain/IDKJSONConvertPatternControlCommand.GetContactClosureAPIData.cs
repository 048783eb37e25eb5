/*
 * Builds one command register edit request from the contact closure section of a dynamic JSON
 * object. Names and parameters go into two parallel lists that stay the same length at every step:
 * three fixed leading entries, then per port its ID and channel number followed by three entries
 * per channel, then a save button entry with the value 1.
 */
using BRIVIRIO.Utility;
using BRIVIRIOFlux;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand
    {
        // Regex reusable pattern matching
        private static Regex AsciiPattern { get; } = new Regex(@"[A-Z0-9]{2}");

        // Number-style reusable object
        private static System.Globalization.NumberStyles NumberStyle { get; } = System.Globalization.NumberStyles.HexNumber;

        // Static ASCII encoding singleton reference
        private static ASCIIEncoding AsciiEncoding { get; } = new ASCIIEncoding();

        // Control-Equipment-Command (CEC) regex pattern
        private static Regex CECPattern { get; } = new Regex(@"[^_]+_");

        /// <summary>
        /// With 2 ports and 3 channels each list ends up with 3 + 2 × (1 + 3 × 3) + 1 = 24 entries.
        /// </summary>
        private static BRIVIRIOPropertyAPIData GetContactClosureAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue)
        {
            string delayCurrentValue = jsonData.Delay.Param.Current;
            // The delay's ID comes from the first Data entry and is sent with the delay's current
            // value among the fixed entries.
            string apiCommandJSON = jsonData.Delay.Data[0].id;

            int contactClosurePortCount = jsonData.ContactClosure.ContactClosurePort.Data.Count;
            List<string> commandNames = new List<string>();
            List<string> commandParameters = new List<string>();

            for (int i = 0; i <= contactClosurePortCount - 1; i++)
            {
                commandNames.Add(jsonData.ContactClosure.ContactClosurePort.Data[i].id.ToString()); // 이름
                commandParameters.Add(i.ToString()); // 채널번호

                // The channel count is read from the first port only, so every port's Current
                // lists for channel, pulse and time need at least that many entries.
                int channelCount = jsonData.ContactClosure.ContactClosureChammel.Param[0].Current.Count;
                for (int j = 0; j <= channelCount - 1; j++)
                {
                    string channelValue = jsonData.ContactClosure.ContactClosureChammel.Param[i].Current[j];
                    string pulseValue = jsonData.ContactClosure.ContactClosurePulse.Param[i].Current[j];
                    string timeValue = jsonData.ContactClosure.ContactClosureTime.Param[i].Current[j];

                    // Channel and pulse names come from the Data entry picked by the stored index
                    // with the channel position appended, so an entry id X at j = 1 gives X_1; the
                    // raw stored value, not the name, goes into the parameters.
                    string channelID = String.Join("_", jsonData.ContactClosure.ContactClosureChammel.Data[int.Parse(channelValue)].id, j.ToString()); // 이름에 넘버링
                    string pulseID = String.Join("_", jsonData.ContactClosure.ContactClosurePulse.Data[int.Parse(pulseValue)].id, j.ToString()); // 이름에 넘버링
                    // Time has a single Data object, so every channel shares its ID and only the
                    // suffix differs.
                    string timeID = String.Join("_", jsonData.ContactClosure.ContactClosureTime.Data.id, j.ToString()); // 이름에 넘버링

                    commandNames.Add(channelID);
                    commandNames.Add(pulseID);
                    commandNames.Add(timeID);

                    commandParameters.Add(channelValue);
                    commandParameters.Add(pulseValue);
                    commandParameters.Add(timeValue);
                }
            }

            List<string> jsonConvertedCommandNames = new List<string>()
                {
                    // 고정값
                    memoID,
                    portID,
                    apiCommandJSON
                };
            jsonConvertedCommandNames.AddRange(commandNames);
            jsonConvertedCommandNames.Add("COMMAND_BUTTON_SAVE"); // 버튼(저장)

            List<string> jsonConvertedCommandParameters = new List<string>()
                {
                    // 고정값
                    memoCurrentValue,
                    portCurrentValue,
                    delayCurrentValue
                };
            jsonConvertedCommandParameters.AddRange(commandParameters);
            jsonConvertedCommandParameters.Add("1");

            BRIVIRIOPropertyAPIData apiData = new BRIVIRIOPropertyAPIData(jsonConvertedCommandNames.ToArray(), jsonConvertedCommandParameters.ToArray(), "COMMAND_REGISTER_EDIT", false);
            return apiData;
        }
    }
}
