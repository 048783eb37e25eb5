/*
 * Version event for the MSD-V6 product group at version 1.00.02. It replaces the converter for the
 * output audio test tone property with a test tone pattern that covers the out1b and out2b
 * outputs.
 */
using BRIVIRIO.Product;
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    internal class ForConvetersAdaptDanteBoardVersionEvent : IForConvetersVersionEvent
    {
        public string ProductGroupKey { get; } = "MSD-V6";
        public VersionEventType Type { get; } = VersionEventType.Replace;
        public string Version { get; } = "1.00.02";

        public void ApplyEventToConveters(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            ReplaceConvertPatternTestTone(list, productJSONFetcher);
        }

        private void ReplaceConvertPatternTestTone(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            var pattern = IDKJSONConvertPatternTestTone.Create(new string[] { "out1b", "out2b" });
            list.ReplaceIDKJSONConverter("property/outputaudiosettings/test_tone.json", pattern, productJSONFetcher);
        }
    }
}
