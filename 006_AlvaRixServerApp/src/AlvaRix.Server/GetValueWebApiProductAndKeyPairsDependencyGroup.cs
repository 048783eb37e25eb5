/*
 * Bundles the resolution pixel group factory, the video area design service and the match pattern
 * group factory into one object for get-value handling. Each is set once by the constructor, and
 * private setters keep them fixed from outside the class.
 */
using BRIVIRIO.Product;
using AlvaRix.Infrastructure;
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    public class GetValueWebApiProductAndKeyPairsDependencyGroup
    {
        public BRIVIRIOResolutionPixelGroupFactory ResolutionPixelGroupFactory { get; private set; }
        public VideoAreaDesignService VideoAreaDesignService { get; private set; }

        public InLoadingDeviceNeededMatchPatternGroupFactory InLoadingDeviceNeededMatchPatternGroupFactory { get; private set; }
        public GetValueWebApiProductAndKeyPairsDependencyGroup(BRIVIRIOResolutionPixelGroupFactory resolutionPixelGroupFactory, VideoAreaDesignService videoAreaDesignService, InLoadingDeviceNeededMatchPatternGroupFactory inLoadingDeviceNeededMatchPatternGroupFactory)
        {
            ResolutionPixelGroupFactory = resolutionPixelGroupFactory;
            VideoAreaDesignService = videoAreaDesignService;
            InLoadingDeviceNeededMatchPatternGroupFactory = inLoadingDeviceNeededMatchPatternGroupFactory;
        }
    }

    
}
