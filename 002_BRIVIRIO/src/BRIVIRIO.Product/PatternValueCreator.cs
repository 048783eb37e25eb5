
namespace BRIVIRIO.Product
{
    /// <summary>
    /// <see cref="PatternValue"/>を作るクリエータのクラスです。
    /// </summary>
    public class PatternValueCreator : ICreator
    {
        /// <summary>
        /// <see cref="PatternValue"/>を作るクリエータのキー情報を取得します。
        /// </summary>
        /// <value>
        /// キー情報
        /// </value>
        public string Key => "PatternValue";

        /// <summary>
        /// <see cref="PatternValue"/>リストを取得します。
        /// </summary>
        /// <value>
        /// The pattern values.
        /// </value>
        private PatternValueList PatternValues { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="patternValues">性能値情報</param>
        public PatternValueCreator(PatternValueList patternValues)
        {
            PatternValues = patternValues;
        }

        /// <summary>
        /// 指定した値に対応する<see cref="PatternValue"/>を取得します。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>指定した値に対応する<see cref="PatternValue"/></returns>
        public BRIVIRIO.Product.PatternValue Create(int value)
        {
            // Throws InvalidOperationException when no pattern has this value.
            return PatternValues.GetPatternValue(value);
        }

        /// <summary>
        /// オブジェクトを作成します。
        /// </summary>
        /// <param name="args">作成情報</param>
        /// <returns>作成したオブジェクト</returns>
        public object CreateObject(params object[] args)
        {
            // args[0] must be a boxed int. Any other type throws InvalidCastException, and an
            // empty args array throws IndexOutOfRangeException.
            var value = (int)args[0];
            return Create(value);
        }
    }
}
