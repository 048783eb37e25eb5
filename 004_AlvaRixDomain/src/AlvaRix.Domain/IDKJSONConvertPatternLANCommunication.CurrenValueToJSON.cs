/*
 * Copies one property's current values into a dynamic JSON object for a single port. Each command
 * id is looked up in the Data lists of the mode, remote IP, PJLink, port number and password
 * sections, and each matching value is written to that section's Param entry at portIndex. A
 * PJLink match also resets the remote port, and password values are decoded from hex pairs to
 * ASCII text.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternLANCommunication
    {
        private static dynamic CurrenValueToJSON(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
        {
            var ids = propertyData.Command_id;
            var value = propertyData.CurrentValue;
            var len = ids.Length;
            // Command_id and CurrentValue are read as parallel arrays, so value[i] must exist for
            // every id.
            for (var i = 0; i <= len - 1; i++)
            {
                Func<dynamic, bool> isTarget = data => data.id == propertyData.Command_id[i];
                int mode = DynamicHelper.ForIndex(jsonData.Mode.Data, isTarget);
                if (mode >= 0)
                {
                    jsonData.Mode.Param[portIndex].Current = int.Parse(value[i]);
                }
                int ip = DynamicHelper.ForIndex(jsonData.RemoteIpAdress.Data, isTarget);
                if (ip >= 0)
                {
                    // The match position in Data is reused as the address element index, so each
                    // octet lands by the order of its id.
                    jsonData.RemoteIpAdress.Param[portIndex].Current.ip[ip] = int.Parse(value[i]);
                }
                int power = DynamicHelper.ForIndex(jsonData.PjLink.Data, isTarget);
                if (power >= 0)
                {
                    var powerTatus = int.Parse(value[i]);
                    jsonData.PjLink.Param[portIndex].Current = powerTatus;
                    // A status of 0 selects port 1100 and any other status selects 4352; a
                    // RemotePortNumber match for this id or a later one overwrites this.
                    switch (powerTatus)
                    {
                        case 0:
                            jsonData.RemotePortNumber.Param[portIndex].Current = 1100;
                            break;
                        default:
                            jsonData.RemotePortNumber.Param[portIndex].Current = 4352;
                            break;
                    }
                }
                int communicationMode = DynamicHelper.ForIndex(jsonData.RemotePortNumber.Data, isTarget);
                if (communicationMode >= 0)
                {
                    jsonData.RemotePortNumber.Param[portIndex].Current = int.Parse(value[i]);
                }
                int pjLinkPassWord = DynamicHelper.ForIndex(jsonData.PjLinkPassWord.Data, isTarget);
                if (pjLinkPassWord >= 0)
                {
                    var regex = new Regex("[A-Z0-9]{2}");
                    // Each two-character run of uppercase letters or digits is parsed as a hex
                    // byte, so "4142" gives 0x41, 0x42 and the text "AB".
                    var asciis = regex.Matches(propertyData.CurrentValue[i])
                                         .Select(asciiChar => (byte)int.Parse(asciiChar.Value, System.Globalization.NumberStyles.HexNumber))
                                         .ToArray();
                    var ascii = new ASCIIEncoding();
                    jsonData.PjLinkPassWord.Param[portIndex].Current = ascii.GetString(asciis);
                }
            }
            return jsonData;
        }
    }
}
