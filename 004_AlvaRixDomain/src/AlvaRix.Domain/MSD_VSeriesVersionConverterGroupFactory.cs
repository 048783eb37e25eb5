/*
 * This factory is selected by the key "MSD-V4". It returns an empty converter group, so no
 * property conversions run for that product.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    public class MSD_VSeriesVersionConverterGroupFactory : IJSONVersionConverterGroupFactory
    {
        public string Key => "MSD-V4";

        public VersionConverterGroup Create()
        {
            return new VersionConverterGroup(new List<VersionConverter>());
        }
    }
}
