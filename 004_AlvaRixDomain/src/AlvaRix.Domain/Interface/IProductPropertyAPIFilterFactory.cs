/*
 * A keyed factory of property API filter groups that also exposes CatcheTargetPropertyNames.
 */
using System.Collections.ObjectModel;

namespace AlvaRix.Domain
{
    public interface IProductPropertyAPIFilterFactory
    {
        string Key { get; }
        ReadOnlyCollection<string> CatcheTargetPropertyNames { get; }

        BRIVIRIOPropertyAPIFilterGroup Create();
    }
}
