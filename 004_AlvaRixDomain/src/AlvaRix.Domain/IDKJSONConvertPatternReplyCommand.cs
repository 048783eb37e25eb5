/*
 * Converts a reply-command property between API data and an editable JSON screen model. Create
 * wraps two converters in an IDKJSONConvertPattern. CurrenValueToJSON walks the command IDs and
 * copies each matching current value into the JSON. JsonToAPIData reads the JSON back into one
 * REPLY_REGISTER_EDIT record. Both directions share a fixed order of IDs, and the memo text
 * travels as uppercase hex pairs of ASCII bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternReplyCommand
    {
        /// <summary>
        /// The port index and port list passed to the converters are ignored, so both directions
        /// depend only on the JSON and the property data.
        /// </summary>
        public static IDKJSONConvertPattern Create(dynamic defaultJson)
        {
            var convertAPIJson = 
                (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) => 
                CurrenValueToJSON(jsonData, propertyData, defaultJson);

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> convertJsonAPI = (string[] ports, dynamic jsonData) => JsonToAPIData(jsonData);

            return new IDKJSONConvertPattern(convertAPIJson, convertJsonAPI, 0);

        }//Method

        /// <summary>
        /// Fills Current values into the given JSON in place and returns it. If the reply button ID
        /// is met, it returns defaultJson at once, which drops any updates already made.
        /// </summary>
        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData, dynamic defaultJson) {
            var commandIDs = propertyData.Command_id;
            var currentValues = propertyData.CurrentValue; //대표값;
            
            for(int i = 0; i <= commandIDs.Length - 1; i++) {
                // Matches an option-list element by ID; ForIndex gives its position, and a
                // negative result means the list has no such command.
                Func<dynamic, bool> find = (dynamic data) => data.id == propertyData.Command_id[i];

                //화면 표시
                if(jsonData.Memo.Data.id == commandIDs[i]) {
                    Regex rx = new Regex(@"[A-Z0-9]{2}");

                    // Only uppercase hex pairs are read, so "4F4B" becomes bytes 0x4F and 0x4B and
                    // then "OK", while lowercase digits are skipped.
                    var asciiValue = rx.Matches(currentValues[i])
                                        .Select(match => match.Value)
                                        .Select(asciiChar => (byte)int.Parse(asciiChar, System.Globalization.NumberStyles.HexNumber))
                                        .ToArray();
                    var replyStatusMessage = HttpUtility.HtmlEncode(new ASCIIEncoding().GetString(asciiValue));

                    jsonData.Memo.Param.Current = replyStatusMessage;
                }

                int processIndex = DynamicHelper.ForIndex(jsonData.Process.Data, find);
                if(0 <= processIndex) {
                    jsonData.Process.Param.Current = processIndex;
                }

                int inputModeIndex = DynamicHelper.ForIndex(jsonData.InputMode.Data, find);
                if(0 <= inputModeIndex) {
                    jsonData.InputMode.Param.Current = inputModeIndex;
                }

                if(jsonData.Data.Length.Data.id == commandIDs[i]) {
                    jsonData.Data.Length.Param.Current = int.Parse(currentValues[i]);

                    // Relies on the order JsonToAPIData writes: ASCII area, then HEX area, then
                    // length. With the length at index 5, input mode "0" picks index 3 (ASCII) and
                    // any other mode picks index 4 (HEX). The mode is read as currently held, so
                    // its ID must come earlier to reflect this reply, and a length ID at index 0
                    // or 1 gives a negative index.
                    var stringComparison = jsonData.InputMode.Param.Current.ToString() == "0" ? i - 2 : i - 1;
                    jsonData.Data.Param.Current = currentValues[stringComparison];
                }

                if(jsonData.Mask.Data.id == commandIDs[i])
                {
                    jsonData.Mask.Param.Current = currentValues[i]; 
                }

                int pjLinkIndex = DynamicHelper.ForIndex(jsonData.PjLinkCommand.Data, find);
                if(0 <= pjLinkIndex) {
                    jsonData.PjLinkCommand.Param[0].Current = pjLinkIndex;
                }

                if(jsonData.ReplyButton.Data[0].id == commandIDs[i]) {
                    return defaultJson;
                }

            }

            return jsonData;
        }//Method

        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(dynamic jsonData) {
            List<BRIVIRIOPropertyAPIData> result = new List<BRIVIRIOPropertyAPIData>();

            string id = jsonData.Memo.Data.id;
            byte[] asciiTitle = Encoding.ASCII.GetBytes(jsonData.Memo.Param.Current.ToString());
            // Inverse of the memo decoding: each ASCII byte becomes two uppercase hex digits, so
            // "OK" yields "4F4B".
            string replyTitle = string.Join("", asciiTitle.Select(s => String.Format("{0:X2}", s)));
            string registerPoint = jsonData.Process.Param.Current;
            // Process, input mode and PjLink Current values are used as indexes into their option
            // lists, so a non-numeric or out-of-range value makes the lookup throw.
            string registerPointId = jsonData.Process.Data[int.Parse(registerPoint)].id;
            string isInputMode = jsonData.InputMode.Param.Current;
            string inputModeId = jsonData.InputMode.Data[int.Parse(isInputMode)].id;
            string ascii_point = jsonData.Data.Param.Current;
            string dataLength = jsonData.Data.Length.Param.Current;
            string dataLengthId = jsonData.Data.Length.Data.id;
            string mask = jsonData.Mask.Param.Current;
            string maskId = jsonData.Mask.Data.id;
            string pjLinkIndex = jsonData.PjLinkCommand.Param[0].Current;
            string pjLinkId = jsonData.PjLinkCommand.Data[int.Parse(pjLinkIndex)].id;

            List<string> ids = new List<string>();
            List<string> values = new List<string>();

            // ids and values are parallel lists, and each position pairs one command ID with its
            // value. Their order must match the offsets CurrenValueToJSON uses for the data area.
            ids.Add(id);
            ids.Add(registerPointId);
                ids.Add(inputModeId);
                ids.Add("ASCII_DATAAREA_HIDE");
                ids.Add("HEX_DATAAREA_HIDE");
                ids.Add(dataLengthId);
                ids.Add(maskId);
            ids.Add("COMMAND_BUTTON_SAVE");

            values.Add(replyTitle);
            values.Add(registerPoint);
            values.Add(isInputMode);
                // The same data text is sent for both the ASCII and HEX areas, whichever input
                // mode is chosen.
                values.Add(ascii_point);
                    values.Add(ascii_point);
                values.Add(dataLength);
                values.Add(mask);
            values.Add("1");

            // All eight pairs go out as one record, so the returned array always has a single
            // element.
            BRIVIRIOPropertyAPIData apiData = new BRIVIRIOPropertyAPIData(ids.ToArray(), values.ToArray(), "REPLY_REGISTER_EDIT", false);
            result.Add(apiData);

            
            return result.ToArray();  
        }//method
    }//class
}//namespace
