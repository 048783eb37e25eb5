/*
 * Maps an id onto the dynamic JSON's CEC settings, storing a control's index in Data as the
 * current value of the matching port.
 */
using System;
using AlvaRix.Utilities;
using System.Text.RegularExpressions;


namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand
    {
        private static void TrySetCEC(dynamic jsonData, string id, string value)
        {
            string portMatch = CECPattern.Match(id).Value;
            // Ids without a CECPattern match leave jsonData unchanged.
            if (string.IsNullOrEmpty(portMatch))
            {
                return;
            }

            string cecPort = portMatch.Replace("_", "");
            Func<dynamic, bool> FindPort = (data) => data.id == cecPort;
            // Every occurrence of the matched text is removed, leaving the control name.
            string cecControl = id.Replace(portMatch, "");

            Func<dynamic, bool> FindPortControl = (data) => data.id == cecControl;

            int portIndex = DynamicHelper.ForIndex(jsonData.CECControl.Port, FindPort);
            if (portIndex < 0)
            {
                return;
            }

            int portControlIndex = DynamicHelper.ForIndex(jsonData.CECControl.Data, FindPortControl);
            if (portControlIndex < 0)
            {
                return;
            }

            // Param is indexed by the port's position in Port, so the two must line up.
            jsonData.CECControl.Param[portIndex].Current = portControlIndex;
        }
    }
}
