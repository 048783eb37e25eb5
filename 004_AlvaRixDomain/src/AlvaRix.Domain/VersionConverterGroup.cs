/*
 * Wraps the list of converters for one product and enumerates it in list order.
 * TargetVersionApplier iterates it, and MSD_VSeriesVersionConverterGroupFactory builds an empty
 * one. The list is held as given, so later changes to it show up in enumeration.
 */
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 一つのProductに対するIVersionConverterのグループを表します。
    /// </summary>
    public class VersionConverterGroup: IEnumerable<VersionConverter>
    {
        private List<VersionConverter> Converters { get; set; }
        public VersionConverterGroup(List<VersionConverter> converters)
        {
            Converters = converters;
        }

        public IEnumerator<VersionConverter> GetEnumerator()
        {
            return ((IEnumerable<VersionConverter>)Converters).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)Converters).GetEnumerator();
        }
    }
}
