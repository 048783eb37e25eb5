/*
 * Flags a signal-off priority request as incompatible when the firmware is older than the
 * reference version and the request contains an INOFF_SIGNAL_OFF_PRIORITY_ id. Unlike the
 * resolution and sampling filters, it never inspects port settings, so Validate needs only the
 * version and the request text.
 */
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    /// <summary>
    /// バージョンによって使用されないSignalOffPriority用のAPIリクエストを送らないようにするプロパティ送信フィルタークラスです。
    /// </summary>
    class SignalOffPriorityAPIFilter : IIDKPropertyAPIFilter
    {
        /// <summary>
        /// 参照バージョンを取得します。
        /// </summary>
        public double ReferenceVersion { get; init; }

        /// <summary>
        // コンストラクター
        /// </summary>
        /// <param name="referenceVersion">SignalOffPriority2AllモデルがサポートされているReferenceVersion</param>
        public SignalOffPriorityAPIFilter(double referenceVersion)
        {
            this.ReferenceVersion = referenceVersion;
        }

        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString)
        {
            // The request data is returned as received, and the InCompatible type alone reports
            // the outcome.
            return new BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType.InCompatible, dataString);
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            if (propertyName != "property/autoswitching/signal_off_priority.json")
            {
                return false;
            }

            var version = BRIVIRIO.Product.VersionHelper.ConvertValue(dto.VersionInformation.FirmwareVersion);

            // The converted firmware version must be strictly below the reference for the request
            // to be affected. Equal or higher versions return false.
            if (this.ReferenceVersion <= version)
            {
                return false;
            }

            // The id is matched as a prefix, so any id[] value starting with
            // INOFF_SIGNAL_OFF_PRIORITY_ qualifies regardless of its suffix or port.
            if (Regex.IsMatch(dataString, "id%5B%5D=INOFF_SIGNAL_OFF_PRIORITY_") == false)
            {
                return false;
            }

            return true;
        }
    }
}
