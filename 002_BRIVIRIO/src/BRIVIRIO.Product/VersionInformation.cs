namespace BRIVIRIO.Product
{
    /// <summary>
    /// バージョン情報のクラスです。
    /// </summary>
    public class VersionInformation
    {
        /// <summary>
        /// モデル名を取得または設定します。
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public string Model { get; set; }

        /// <summary>
        /// ファームウェアバージョンを取得または設定します。
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="model">モデル名</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        public VersionInformation(string model,string firmwareVersion)
        {
            // Both values are stored as given, with no check, so null or empty strings are
            // accepted and the public setters can replace them later.
            Model = model;
            FirmwareVersion = firmwareVersion;
        }
    }
}
