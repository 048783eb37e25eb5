/*
 * Applies each version event whose version is not above the product's version to one shared
 * converter list, in list order. Events mutate the list, so a later event sees the converters that
 * earlier ones replaced or added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRIVIRIO.Product;

namespace AlvaRix.Domain;

internal class ForConvetersVersionEventGroup : IEnumerable<IForConvetersVersionEvent>
{
    #region Members
    private List<IForConvetersVersionEvent> VersionEvents { get; set; }
    #endregion

    #region Methods
    public ForConvetersVersionEventGroup(List<IForConvetersVersionEvent> versionEvents)
    {
        VersionEvents = versionEvents;
    }

    public void ApplyEventsToConveters(List<IDKJSONConverter> list,ModelSeriesJSONFetcher productJSONFetcher)
    {
        var nowVersion = productJSONFetcher.Version;

        foreach (var item in VersionEvents)
        {
            var nowVerValue = VersionHelper.ConvertValue(nowVersion);
            var eventVerValue = VersionHelper.ConvertValue(item.Version);

            // An event is skipped only when the product value is strictly smaller, so an event
            // whose version equals the product version is applied.
            if (nowVerValue < eventVerValue)
            {
                continue;
            }

            item.ApplyEventToConveters(list, productJSONFetcher);
        }
    }
    #endregion

    #region IEnumerable
    public IEnumerator<IForConvetersVersionEvent> GetEnumerator() => VersionEvents.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => VersionEvents.GetEnumerator();
    #endregion
}
