/*
 * Pairs two string tables for one fetch target: ModelSeriesJSONFetcher reads PropertyTable values
 * as URLs and PropertyPatternTable values as property-name patterns. The constructor keeps both
 * dictionaries by reference and does not check them.
 */
using System.Collections.Generic;
using System.Text.Json;
using AlvaRix.Utilities;
using BRIVIRIO.Product;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    public class FetchTargetGroup
    {
        public Dictionary<string, string> PropertyTable { get; private set; }
        public Dictionary<string, string> PropertyPatternTable { get; private set; }

        public FetchTargetGroup(Dictionary<string, string> propertyTable, Dictionary<string, string> propertyPatternTable)
        {
            PropertyTable = propertyTable;
            PropertyPatternTable = propertyPatternTable;
        }
    }
}
