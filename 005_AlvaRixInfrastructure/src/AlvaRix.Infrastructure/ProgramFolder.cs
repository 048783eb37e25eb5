using System.IO;
using System.Reflection;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// プログラムフォルダ
    /// </summary>
    public static class ProgramFolder
    {
        /// <summary>
        /// アプリケーション本体のディレクトリ
        /// </summary>
        public static string ApplicationDirectory => Directory.GetParent(Assembly.GetExecutingAssembly().Location)!.FullName;
        
        /// <summary>
        /// WWWRootディレクトリ
        /// </summary>
        public static string WWWRootDirectory => Path.Combine(ApplicationDirectory, "wwwroot");

        /// <summary>
        /// モデルデータ
        /// </summary>
        public static string ModelDataDirectory => Path.Combine(ApplicationDirectory, "wwwroot/html/brivirio_js/model_data");

        /// <summary>
        /// 機種シリーズWebページディレクトリ
        /// </summary>
        public static string ModelSeriesWebPagesDirectory => Path.Combine(ApplicationDirectory, "wwwroot/BrowserPages");

        /// <summary>
        /// Webアプリ設定ディレクトリ
        /// </summary>
        public static string WebAppSettingsDirectory => Path.Combine(ApplicationDirectory, "wwwroot/html/brivirio_js/property/webappsettings");

        /// <summary>
        /// デバッグファイルディレクトリ
        /// </summary>
        public static string DedugFileDirectory => Path.Combine(ApplicationDirectory, @"dedugfile");
    }
}
