/*
 * Compares series Web page directories resolved by ModelSeriesWebPagesDirectory.GetDirectory,
 * either against a given path or between two products.
 */
using AlvaRix.Domain;


namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// 使用機器機種シリーズディレクトリの検証クラス
    /// </summary>
    public class ModelSeriesWebPagesDirectoryValidater
    {
        /// <summary>
        /// 検証した結果をリターンする
        /// </summary>
        /// <param name="path">機種シリーズディレクトリ</param>
        /// <param name="product">製品名</param>
        /// <returns>TRUE...一致/FALSE...不一致</returns>
        public bool Validate(string path, string product)
        {
            string dir = ModelSeriesWebPagesDirectory.GetDirectory(product);

            // Exact ordinal string match, so a path differing only in case or separator gives
            // false.
            return path == dir;
        }

        /// <summary>
        /// 製品名の機種シリーズディレクトリの一致チェック
        /// </summary>
        /// <param name="product1">製品名(1)</param>
        /// <param name="product2">製品名(2)</param>
        /// <returns>TRUE...一致/FALSE...不一致</returns>
        public bool ValidateProduct(string product1, string product2)
        {
            string dir = ModelSeriesWebPagesDirectory.GetDirectory(product1);
            string dir2 = ModelSeriesWebPagesDirectory.GetDirectory(product2);

            // True whenever both products map to the same series, even if their names differ; each
            // GetDirectory call above re-reads the JSON.
            return dir == dir2;
        }
    }
}
