/*
 * Builds a GetValueWebApiRequest by pulling three services out of the dependency container by
 * type, casting each to its concrete class, bundling them into a
 * GetValueWebApiProductAndKeyPairsDependencyGroup and passing that with the entities.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    internal class GetValueWebApiRequestFactory
    {
        public static GetValueWebApiRequest Create(GetValueWebApiRequestEntityGroup entities, ProductAndKeyPairsDependencyInstanceContainer dependencyInstanceContainer)
        {
            // Each cast throws InvalidCastException if the container returns an object of another
            // type; a null result passes through the cast unchanged.
            BRIVIRIOResolutionPixelGroupFactory briviRioResolutionPixelGroupFactory = (BRIVIRIOResolutionPixelGroupFactory)dependencyInstanceContainer.GetInstance(typeof(BRIVIRIOResolutionPixelGroupFactory));
            VideoAreaDesignService videoAreaDesignService = (VideoAreaDesignService)dependencyInstanceContainer.GetInstance(typeof(VideoAreaDesignService));
            InLoadingDeviceNeededMatchPatternGroupFactory inLoadingDeviceNeededMatchPatternGroupFactory = (InLoadingDeviceNeededMatchPatternGroupFactory)dependencyInstanceContainer.GetInstance(typeof(InLoadingDeviceNeededMatchPatternGroupFactory));
            GetValueWebApiProductAndKeyPairsDependencyGroup dependencies = new GetValueWebApiProductAndKeyPairsDependencyGroup(briviRioResolutionPixelGroupFactory, videoAreaDesignService, inLoadingDeviceNeededMatchPatternGroupFactory);
            return new GetValueWebApiRequest(entities, dependencies);
        }
    }
}
