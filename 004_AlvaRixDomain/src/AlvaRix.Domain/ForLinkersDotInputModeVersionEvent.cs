/*
 * Adds a linker to the given list that ties the output image resolution property file to the image
 * input mode property file, using a pattern built from the fetcher's resolution data, for the
 * product group key and version it exposes.
 */
namespace AlvaRix.Domain
{
    /// <summary>
    /// 3.01.00におけるMSDに使うLinkersの情報を管理するためのもの
    /// </summary>
    class ForLinkersDotInputModeVersionEvent : IForLinkersVersionEvent
    {
        public VersionEventType Type { get; }

        public void ApplyEventToLinkers(System.Collections.Generic.List<BRIVIRIOPropertyLinker> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            // GetResolution is passed as a method group rather than called here, while the maximum
            // resolution index is read once now.
            var pattern = IDKJSONLinkPatternResolutionToImageInputMode.Create(productJSONFetcher.GetResolution
                                                                  , productJSONFetcher.GetResolutionIndexMax());
            list.AddBRIVIRIOPropertyLinker(
                "property/outputimage/resolution.json",
                "property/image_input_mode.json",
                pattern,
                productJSONFetcher);
        }

        public string ProductGroupKey { get; } = "MSD-V4";

        public string Version { get; } = "3.01.00";
    }
}
