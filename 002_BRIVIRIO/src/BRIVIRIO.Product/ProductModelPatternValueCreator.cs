using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// The pattern value lists of a product model, by "menu,setting item".
    /// </summary>
    public class ProductModelPatternValueCreator
    {
        /// <summary>
        /// The caller's dictionary is kept as the same instance, so later changes to it show here.
        /// </summary>
        public Dictionary<string, PatternValueList> PatternValueListTable { get; private set; }

        public ProductModelPatternValueCreator(Dictionary<string, PatternValueList> patternValueListTable)
        {
            PatternValueListTable = patternValueListTable;
        }
    }
}
