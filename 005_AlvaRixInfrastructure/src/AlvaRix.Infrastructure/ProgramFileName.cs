using System.IO;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// プログラムファイル名定義
    /// </summary>
    public static class ProgramFileName
    {
        /// <summary>
        /// プログレスバーフォーム
        /// </summary>
        public static string ProgressBarFormFileName => Path.Combine(ProgramFolder.ApplicationDirectory, "ProgressBarForm.exe");

        /// <summary>
        /// 製品名に対応するキーファイル
        /// </summary>
        public static string ProductAndKeyFile => Path.Combine(ProgramFolder.ApplicationDirectory, "product_and_keys.json");

        /// <summary>
        /// オプションコネクタファイル
        /// </summary>
        public static string OptionConnectorsFile => Path.Combine(ProgramFolder.ApplicationDirectory, "option_connectors.json");

        /// <summary>
        /// フェッチターゲットファイル
        /// </summary>
        public static string FetchTargetFile => Path.Combine(ProgramFolder.ApplicationDirectory,"fetch_targets.json");

        /// <summary>
        /// ダミービットマップ
        /// </summary>
        public static string DummyBitmapFile => Path.Combine(ProgramFolder.ApplicationDirectory, "DUMMY.bmp");
        
        /// <summary>
        /// デバイスメモリファイル
        /// </summary>
        public static string DeviceMemoryFile => Path.Combine(ProgramFolder.ApplicationDirectory, "DeviceMemory.json");
    }
}
