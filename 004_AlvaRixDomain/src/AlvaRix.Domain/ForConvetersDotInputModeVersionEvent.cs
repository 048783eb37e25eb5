/*
 * A Replace event for the product group key "MSD-V4" at version 3.01.00. It rewrites the converter
 * list in three steps. First the image position converter is replaced, then the image size
 * converter, and each new pattern also reads the InputMode and ImageDisp JSON. Then a converter
 * for the image input mode property is added. The JSON getters are lambdas, so the fetcher is
 * queried whenever a pattern invokes them, not when the event is applied.
 * ForConvetersVersionEventGroup runs this only when the product version is not below Version.
 */
using System;
using System.Collections.Generic;
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    internal class ForConvetersDotInputModeVersionEvent : IForConvetersVersionEvent
    {
        public string ProductGroupKey { get; } = "MSD-V4";
        public VersionEventType Type { get; } = VersionEventType.Replace;
        public string Version { get; } = "3.01.00";

        public void ApplyEventToConveters(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            ReplaceConvertPatternPosition(list, productJSONFetcher);
            ReplaceConvertPatternSize(list, productJSONFetcher);
            AddConvertPatternImageInputMode(list, productJSONFetcher);
        }

        private void ReplaceConvertPatternPosition(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            // Each replacement builds its own getter pair over the same keys, so both patterns
            // always read the fetcher's current JSON.
            Func<object> getInputModeJSON = () => productJSONFetcher.GetJsonFromKey("InputMode");
            Func<object> getImageDisplaJSON = () => productJSONFetcher.GetJsonFromKey("ImageDisp");

            var pattern = IDKJSONConvertPatternPositionHasInputMode.Create(productJSONFetcher.GetResolution, 
                getInputModeJSON, getImageDisplaJSON, 100);

            list.ReplaceIDKJSONConverter("property/outputimage/image_position.json", pattern, productJSONFetcher);
        }

        private void ReplaceConvertPatternSize(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            Func<object> getInputModeJSON = () => productJSONFetcher.GetJsonFromKey("InputMode");
            Func<object> getImageDisplaJSON = () => productJSONFetcher.GetJsonFromKey("ImageDisp");

            var pattern = IDKJSONConvertPatternSizeHasInputMode.Create(productJSONFetcher.GetResolution, 
                getInputModeJSON, getImageDisplaJSON, 100);

            list.ReplaceIDKJSONConverter("property/outputimage/image_size.json", pattern, productJSONFetcher);
        }

        private void AddConvertPatternImageInputMode(List<IDKJSONConverter> list, ModelSeriesJSONFetcher productJSONFetcher)
        {
            // The menu pattern starts with an empty item array.
            IDKJSONConvertPattern pattern = IDKJSONConvertPatternItemMenu.Create(new string[0]);

            // The url argument is ignored: the port always resolves through the output image port
            // property, so the input mode shares the output image's port numbering.
            list.AddIDKJSONConverter("property/image_input_mode.json", pattern, productJSONFetcher, (url, port) => 
            productJSONFetcher.GetPortIndexFromDirectPortPropertyName(@"property/outputimage/port.json", port));
        }
    }
}
