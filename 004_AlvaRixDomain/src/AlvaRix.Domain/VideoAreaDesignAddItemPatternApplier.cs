/*
 * Asks the video area design service whether a product model unit needs an add-item pattern and,
 * if one is returned, applies it through the dispatcher.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class VideoAreaDesignAddItemPatternApplier
    {
        private VideoAreaDesignService VideoAreaDesignService { get; set; }
        private Dispatcher Dispatcher { get; set; }

        public VideoAreaDesignAddItemPatternApplier(VideoAreaDesignService videoAreaDesignService, Dispatcher dispatcher)
        {
            VideoAreaDesignService = videoAreaDesignService;
            Dispatcher = dispatcher;
        }

        public void IfNeededVideoAreaDesignAddItem(ProductModelUnit productModelUnit)
        {
            var pattern = VideoAreaDesignService.CreateAddItemPattern(productModelUnit);
            // A null pattern means the unit needs no video area item, so nothing is dispatched.
            if (pattern != null)
                pattern.AddItem(productModelUnit, Dispatcher);
        }
    }
}
