/*
 * Splits an id into the part matched by CECPattern, which names a port, and the rest, which names
 * a control, then records that control's position as the port's current value.
 */
namespace AlvaRix.Domain
{
    using System;
    using AlvaRix.Utilities;

    internal partial class IDKJSONConvertPatternControlCommand2
    {
        private static void TrySetCEC(dynamic jsonData, string id, string value)
        {
            string match = CECPattern.Match(id).Value;

            // An id with no match is not a CEC id, so nothing changes.
            if (string.IsNullOrEmpty(match))
                return;
            string cecPort = match.Replace("_", "");
            Func<dynamic, bool> FindPortPredicate = (data) => data.id == cecPort;
            string cecControl = id.Replace(match, "");
            Func<dynamic, bool> FindControlPredicate = (data) => data.id == cecControl;

            int indexPort = DynamicHelper.ForIndex(jsonData.CECControl.Port, FindPortPredicate);
            // A negative index means no entry matched, and the data is left unchanged.
            if (indexPort < 0) return;
            int indexControl = DynamicHelper.ForIndex(jsonData.CECControl.Data, FindControlPredicate);
            if (indexControl < 0) return;

            // Param is indexed by the port's position, so it must line up with Port.
            jsonData.CECControl.Param[indexPort].Current = indexControl;
        }
    }
}
