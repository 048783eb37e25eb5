/*
 * Marks an EDID select property request as incompatible when the device firmware is older than the
 * reference version and the data carries the new-value pattern for the first id. Validate decides
 * whether a request is affected, and Filter returns an InCompatible result that carries the
 * unchanged data.
 */
namespace AlvaRix.Domain
{
    /// <summary>
    /// バージョンによって使用されないEdidSelect用のAPIリクエストを送らないようにするプロパティ送信フィルタークラスです。
    /// </summary>
    class EDIDSelectInSDVoEAPIFilter : IIDKPropertyAPIFilter
    {
        /// <summary>
        /// 参照バージョンを取得します。
        /// </summary>
        public double ReferenceVersion { get; init; }

        /// <summary>
        // コンストラクター
        /// </summary>
        /// <param name="referenceVersion">EDIDSelect2AllモデルがサポートされているReferenceVersion</param>
        public EDIDSelectInSDVoEAPIFilter(double referenceVersion)
        {
            this.ReferenceVersion = referenceVersion;
        }

        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString)
        {
            // The data string is passed through untouched, and only the InCompatible result type
            // carries the decision.
            return new BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType.InCompatible, dataString);
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            if (propertyName != Constants.InOffAutoSwitching_SignalEDIDSelect_PropertyName)
            {
                return false;
            }

            var version = BRIVIRIO.Product.VersionHelper.ConvertValue(dto.VersionInformation.FirmwareVersion);

            // Firmware at or above the reference is never filtered. For example, 3.0104 against a
            // reference of 3.0104 returns false, so only strictly older firmware goes on.
            if (this.ReferenceVersion <= version)
            {
                return false;
            }

            // %5B%5D is the URL-encoded [], so this looks for the first id constant, then [] =,
            // then a value that matches the new-value pattern.
            if (System.Text.RegularExpressions.Regex.IsMatch(dataString, $@"{Constants.InOffAutoSwitching_SignalEDIDSelect_Id1}%5B%5D={Constants.InOffAutoSwitching_SignalEDIDSelect_NewValuePattern}"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
