/*
 * Turns a collection of dynamic control-button records into a list of name/value property entries
 * for a control-equipment command. Each button's hex pattern is decoded into a character string
 * and padded with zero words based on its IEL sequence. Its first relay is summarised as a short
 * label. The result is then handed to a Custom or Enhanced closest-match converter in another part
 * of this partial class, and every outcome, including error entries, is collected in input order.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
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

        public IDKJSONConvertPatternControlCommand()
        {
        }

        /// <summary>
        /// Returns an empty list when controlButtons has no values; otherwise each button adds
        /// zero, one or two entries.
        /// </summary>
        public static List<BRIVIRIOPropertyAPIData> BRIVIRIO_ConvertPatternForControlCommand(dynamic controlButtons, string controlEquipment)
        {
            List<BRIVIRIOPropertyAPIData> _methodResult = new List<BRIVIRIOPropertyAPIData>();
            if (controlButtons.HasValues)
            {
                foreach (dynamic controlButton in controlButtons)
                {
                    // Buttons with a null or empty CustomName are reported under the fixed
                    // fallback name.
                    dynamic customButtonName = CommonMethodsUtilities.BRIVIRIO_NullOrEmpty(controlButton["CustomName"]) ? @"Unknown Pattern Button" : controlButton["CustomName"];
                    var patternGroupName = controlButton["PatternGroupName"];
                    // Other groups get a "Not Support Yet!" entry but keep going; the switch at
                    // the end adds nothing more for them.
                    if (!(patternGroupName == "Custom") && !(patternGroupName == "Enhanced"))
                    {
                        _methodResult.Add(new BRIVIRIOPropertyAPIData()
                        {
                            name = customButtonName,
                            value = "Not Support Yet!"
                        });
                    }

                    MatchCollection asciiPattern = AsciiPattern.Matches(controlButton["PatternVal"]);
                    // Only an even number of two-character uppercase hex or digit pairs is
                    // accepted, so "4142" passes while "414" (one pair) gets an error entry and
                    // the button is skipped.
                    if ((asciiPattern.Count % 2) != 0)
                    {
                        _methodResult.Add(new BRIVIRIOPropertyAPIData()
                        {
                            name = customButtonName,
                            value = "Invalid ASCII Pattern!"

                        });
                        continue;
                    }

                    BRIVIRIOPropertyAPIData[] relays = controlButton["BRIVIRIORelays"];
                    // No relays gives "NONE", one relay gives its value, and more than one gives
                    // the first value followed by " ...".
                    string relayExtension = relays.Length > 0 ? (relays.Length > 1 ? $"{relays[0].value.ToString()} ..." : relays[0].value.ToString()) : "NONE";
                    var ieSquence = controlButton["IELSequece"];
                    // The padding count is one less than the sequence's Count, or 45 when there is
                    // no sequence.
                    int ieSequenceSize = ieSquence != null ? ieSquence.Count - 1 : 45;

                    string pattern = "";
                    MatchCollection m = AsciiPattern.Matches(controlButton["PatternVal"]);
                    foreach (Match match in m)
                    {
                        var stringValue = match.Value;
                        var parseValue = int.Parse(stringValue, NumberStyle);
                        // Each pair becomes an int and then four bytes, so on a little-endian
                        // machine "41" adds 'A' followed by three NUL characters.
                        var encodedParseValule = ASCIIEncoding.ASCII.GetString(BitConverter.GetBytes(parseValue));
                        pattern += encodedParseValule;
                    }

                    // Replacer for adding zero-value for emit relay of IEL Sequence
                    for (int i = 0; i < ieSequenceSize; i++)
                    {
                        int parseIntValue = 0;
                        // Each padding step appends four NUL characters.
                        pattern += ASCIIEncoding.ASCII.GetString(BitConverter.GetBytes(parseIntValue));
                    }

                    string customName = customButtonName.ToString();
                    switch ((string)patternGroupName)
                    {
                        case "Custom":
                            _methodResult.Add(BRIVIRIO_ConvertCustomPatternClosestMatch(customName, controlEquipment, pattern, relayExtension));
                            break;
                        case "Enhanced":
                            _methodResult.Add(BRIVIRIO_ConvertEnhancedPatternClosestMatch(customName, controlEquipment, pattern, relayExtension));
                            break;
                    }
                }
            }
            return _methodResult;
        }
    }
}
