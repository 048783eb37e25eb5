/*
 * Flags an output resolution request as incompatible when three things hold: the firmware is older
 * than the reference, the request contains the RESOLUTION_AUTO_B id, and the cached port settings
 * show pattern 2 for the targeted port. Filter itself only wraps the unchanged data in an
 * InCompatible result.
 */
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    /// <summary>
    /// バージョンによって使用されないResolutionプロパティ実装のPatternにのみ送信するAPIフィルタ実装クラスです。
    /// </summary>
    class ResolutionInSDVoEAPIFilter : IIDKPropertyAPIFilter
    {
        /// <summary>
        /// 参照バージョンを取得します。
        /// </summary>
        public double ReferenceVersion { get; init; }

        /// <summary>
        // コンストラクター
        /// </summary>
        /// <param name="referenceVersion">SDI-Out Dual モデルがサポートされているReferenceVersion</param>
        public ResolutionInSDVoEAPIFilter(double referenceVersion)
        {
            this.ReferenceVersion = referenceVersion;
        }


        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString)
        {
            return new BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType.InCompatible, dataString);
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            if (propertyName != "property/outputimage/resolution.json")
            {
                return false;
            }

            var version = BRIVIRIO.Product.VersionHelper.ConvertValue(dto.VersionInformation.FirmwareVersion);

            // Firmware equal to or newer than the reference skips all later checks.
            if (this.ReferenceVersion <= version)
            {
                return false;
            }

            if (Regex.IsMatch(dataString, "id%5B%5D=RESOLUTION_AUTO_B") == false)
            {
                return false;
            }

            // Maps port=outN to index (N-1)*2+1, the second entry of each pair. For example,
            // port=out3 gives (3-1)*2+1 = 5. A request without a port parameter yields an empty
            // string, which int.Parse rejects.
            var portIndex = (int.Parse(Regex.Match(dataString, @"port=out[0-9]+").Value.Replace(@"port=out", "")) - 1) * 2 + 1;

            // Member access on this value is resolved at runtime. The
            // PortType[0].Port[index].pattern shape is therefore only checked when this line and
            // the next run.
            dynamic port = dto.PropertyTable["property/outputsettings/port.json"];

            return port.PortType[0].Port[portIndex].pattern == 2;
        }
    }
}
