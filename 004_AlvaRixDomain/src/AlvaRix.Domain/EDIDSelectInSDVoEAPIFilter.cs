/*
 * Marks an EDID selection request as InCompatible for destinations whose firmware is older than
 * ReferenceVersion. This applies only when the request selects an external EDID output B selector
 * and the matching output port has pattern 2. Validate makes all these checks, and Filter only
 * tags the unchanged data as InCompatible.
 */
using BRIVIRIO.Product;
using System;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    internal class EDIDSelectInSDVoEAPIFilter : IIDKPropertyAPIFilter
    {
        public double ReferenceVersion { get; init; }

        public EDIDSelectInSDVoEAPIFilter(double referenceVersion)
        {
            ReferenceVersion = referenceVersion;
        }

        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString)
        {
            return new BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType.InCompatible, dataString);
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            if (propertyName != "property/edidsettings/edid_selection.json")
            {
                return false;
            }
            var firmwareVersion = VersionHelper.ConvertValue(dto.VersionInformation.FirmwareVersion);
            // Firmware equal to or newer than ReferenceVersion is not affected.
            if (ReferenceVersion <= firmwareVersion)
            {
                return false;
            }
            // The data string is URL-encoded, so the selector id appears with encoded brackets.
            if (Regex.IsMatch(dataString, "id%5B%5D=EDID_SELECTION_EXTERNAL_EDID_OUT_[0-9]+B") == false)
            {
                //IDがEDID embedded output〇x〇のセレクタ以外の場合はInCompatible扱いにはならないのでなにもしない。
                return false;
            }

            //注意:100以上の数字が来ることを考えちゃいない。当たり前だけど。
            var outN = int.Parse(Regex.Match(Regex.Match(dataString, "id%5B%5D=EDID_SELECTION_EXTERNAL_EDID_OUT_[0-9]+B").Value, "OUT_[0-9]+").Value.Replace("OUT_", ""));
            // Maps the output number to a port index: OUT_1 gives 1, and OUT_2 gives (2-1)*2+1 =
            // 3.
            var excpectPort = (outN - 1) * 2 + 1;
            dynamic port = dto.PropertyTable["property/outputsettings/port.json"];
            return port.PortType[0].Port[excpectPort].pattern == 2;
        }
    }
}
