/*
 * Holds an ordered list of version events and applies to a list of property linkers each event
 * whose version is at or below the product's version, in list order. Enumeration returns the
 * list's own enumerator.
 */
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain;

class ForLinkersVersionEventGroup : IEnumerable<IForLinkersVersionEvent>
{
    List<IForLinkersVersionEvent> VersionEvents { get; set; }

    public ForLinkersVersionEventGroup(List<IForLinkersVersionEvent> versionEvents)
    {
        VersionEvents = versionEvents;
    }

    public void ApplyEventToLinkers(List<BRIVIRIOPropertyLinker> list, ModelSeriesJSONFetcher productJSONFetcher)
    {
        string productVersion = productJSONFetcher.Version;
        foreach (var versionEvent in VersionEvents)
        {
            // Both versions pass through VersionHelper.ConvertValue before comparing. An event
            // newer than the product is skipped, and an equal version still applies.
            if (BRIVIRIO.Product.VersionHelper.ConvertValue(productVersion)
                < BRIVIRIO.Product.VersionHelper.ConvertValue(versionEvent.Version))
            {
                continue;
            }

            versionEvent.ApplyEventToLinkers(list, productJSONFetcher);
        }
    }

    public IEnumerator<IForLinkersVersionEvent> GetEnumerator()
    {
        return VersionEvents.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return VersionEvents.GetEnumerator();
    }
}
