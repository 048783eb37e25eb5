/*
 * Marks which CEC control is current for one port in dynamic JSON data, using an id that carries
 * both port and control.
 */
using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONConvertPatternControlCommand3 
    {
        private static void TrySetCEC(dynamic jsonData, string id, string value)
        {
            var cec = CECPattern.Match(id).Value;
            // No CECPattern match gives an empty Value, so nothing changes.
            if (string.IsNullOrEmpty(cec)) return;
            // The port id is the match with underscores removed, so "P_2" becomes "P2".
            string  cecPort = cec.Replace("_", "");
            Func<dynamic, bool>? predicatePort = data => data.id == cecPort;

            // The control id is the id with every copy of the match removed.
            string cecControl = id.Replace(cec, "");
            Func<dynamic, bool>? predicateControl = data => data.id == cecControl;
            int pIndex = DynamicHelper.ForIndex(jsonData.CECControl.Port, predicatePort);
            // A negative index means no match, and jsonData is left as it was.
            if (pIndex < 0) return;
            int cIndex = DynamicHelper.ForIndex(jsonData.CECControl.Data, predicateControl);
            if (cIndex < 0) return;

            // Param is indexed by port position, and Current gets the control's position in Data.
            jsonData.CECControl.Param[pIndex].Current = cIndex;
        }
    }
}
