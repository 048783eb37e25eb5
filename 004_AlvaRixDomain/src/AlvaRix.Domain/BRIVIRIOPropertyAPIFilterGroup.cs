/*
 * Holds an ordered list of property API filters and dispatches a property request to them.
 * Validate reports whether any filter accepts the destination, property name and data, and Filter
 * applies the first filter that accepts them. Callers should check Validate before Filter, because
 * Filter has no fallback when nothing matches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlvaRix.Utilities;
using BRIVIRIO.Utility;
using BRIVIRIO.Product;
using System.Text.Json;
using System.Web;
using System.Collections.ObjectModel;

namespace AlvaRix.Domain
{
    /// <summary>
    /// BRIVIRIOPropertyAPIFilterGroupはPropertyAPI結果のフィルター群を表現するためのクラスです。
    /// </summary>
    public class BRIVIRIOPropertyAPIFilterGroup : IReadOnlyCollection<IIDKPropertyAPIFilter>
    {
        private List<IIDKPropertyAPIFilter> Filters { get; set; }

        public ReadOnlyCollection<string> CatcheTargetPropertyNames { get; init; }

        public int Count => Filters.Count;

        public BRIVIRIOPropertyAPIFilterGroup(IList<IIDKPropertyAPIFilter> list, ReadOnlyCollection<string> catcheTargetPropertyNames)
        {
            // ToList copies the list, so later changes to the caller's list do not alter the
            // group.
            Filters = list.ToList();
            CatcheTargetPropertyNames = catcheTargetPropertyNames;
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            return Filters.Any(s => s.Validate(dto, propertyName, dataString) == true);
        }

        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            // First throws InvalidOperationException when no filter accepts, and when several
            // filters accept, the one earliest in the list is used.
            var filter = Filters.First(s => s.Validate(dto, propertyName, dataString) == true);
            return filter.Filter(dto, dataString);
        }

        public IEnumerator<IIDKPropertyAPIFilter> GetEnumerator()
        {
            return Filters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Filters.GetEnumerator();
        }
    }
}
