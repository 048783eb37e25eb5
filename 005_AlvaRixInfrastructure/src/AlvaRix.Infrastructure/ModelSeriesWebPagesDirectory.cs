/*
 * Resolves a product name to the directory holding its series' browser pages. GetDirectory reads
 * the product-and-keys JSON into the shared static Json, finds the entry whose Product equals the
 * name, takes that entry's WebPages series name and looks it up in the table from
 * GetKeyValuePairs, whose paths all sit under the program's BrowserPages folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlvaRix.Utilities;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// 機種シリーズWebページディレクトリ
    /// </summary>
    public static class ModelSeriesWebPagesDirectory
    {
        /// <summary>
        /// JSONデータ
        /// </summary>
        public static dynamic? Json { get; set; }

        /// <summary>
        /// シリーズWebページディレクトリを取得
        /// </summary>
        /// <param name="product">製品名</param>
        /// <returns>シリーズWebページディレクトリ</returns>
        public static string GetDirectory(string product)
        {
            ProductAndKeysReader reader = new();
            
            // Reloaded on every call, replacing Json for any other code that reads it.
            Json = reader.Read();

            // productと文字列を比較
            Func<dynamic, bool> predicate = data => data.Product == product;
            int index = DynamicHelper.ForIndex(Json.Keys, predicate);

            // For example, WebPages "MSD-V6" resolves to wwwroot/BrowserPages/MSD-V6 under the
            // application directory.
            string key = Json.Keys[index].WebPages;

            // A series name outside the three table keys throws KeyNotFoundException.
            return GetKeyValuePairs()[key];
        }

        /// <summary>
        /// KeyValuePairを取得
        /// </summary>
        /// <returns>シリーズ名とディレクトリの対応</returns>
        public static Dictionary<string, string> GetKeyValuePairs()
            => new Dictionary<string, string>
            {
                { "MSD-V4", MSDV4SeriesWebPagesDirectory },
                { "MSD-V6", MSDV6SeriesWebPagesDirectory },
                { "ICP-V4", ICPV4SeriesWebPagesDirectory },
            };

        /// <summary>
        /// MSD-V4ブラウザのディレクトリ
        /// </summary>
        public static string MSDV4SeriesWebPagesDirectory => Path.Combine(ProgramFolder.ModelSeriesWebPagesDirectory, "MSD-V4");

        /// <summary>
        /// MSD-V6ブラウザのディレクトリ
        /// </summary>
        public static string MSDV6SeriesWebPagesDirectory => Path.Combine(ProgramFolder.ModelSeriesWebPagesDirectory, "MSD-V6");

        /// <summary>
        /// ICP-V4ブラウザのディレクトリ
        /// </summary>
        public static string ICPV4SeriesWebPagesDirectory => Path.Combine(ProgramFolder.ModelSeriesWebPagesDirectory, "ICP-V4");
    }
}
