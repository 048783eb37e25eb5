using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// The pattern values a setting item can take.
    /// </summary>
    public class PatternValueList
    {
        private List<PatternValue> PatternValues { get; set; }

        /// <summary>
        /// The list is kept by reference, so later changes to it are seen here.
        /// </summary>
        public PatternValueList(List<PatternValue> patternValues)
        {
            PatternValues = patternValues;
        }

        /// <exception cref="System.InvalidOperationException">No pattern has this value.</exception>
        public PatternValue GetPatternValue(int value)
        {
            // If several patterns share a value, the first in list order is returned.
            return PatternValues.First(s => s.Value == value);
        }
    }
}
