using System;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    /// <summary>
    /// アプリケーション情報を扱うクラス
    /// </summary>
    public class ApplicationAbout
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        public readonly string Name = "AlvaRix";
        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        public readonly string Version = "1.00";
        /// <summary>
        /// アプリケーションリピジョン
        /// </summary>
        public readonly string Revision = "R1";
        /// <summary>
        /// アプリケーションビルド日
        /// </summary>
        public readonly string Date = "2022/02/01";
    }
}
