/*
 * Assembles a DeviceLoader for one device from shared services. It combines a DeviceDataLoader,
 * which uses the device's cached HTTP client, the dispatcher and the video area design service,
 * with match patterns created from the device's settings.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Infrastructure
{
    public class DeviceLoaderFactory
    {
        private InLoadingDeviceNeededMatchPatternGroupFactory InLoadingDeviceNeededMatchPatternGroupFactory { get; set; }
        private Dispatcher Dispatcher { get; set; }
        private VideoAreaDesignService VideoAreaDesignService { get; set; }

        public DeviceLoaderFactory(InLoadingDeviceNeededMatchPatternGroupFactory inLoadingDeviceNeededMatchPatternGroupFactory,
            Dispatcher dispatcher, VideoAreaDesignService videoAreaDesignService)
        {
            InLoadingDeviceNeededMatchPatternGroupFactory = inLoadingDeviceNeededMatchPatternGroupFactory;
            Dispatcher = dispatcher;
            VideoAreaDesignService = videoAreaDesignService;
        }

        public DeviceLoader Create(Device device)
        {
            // Goes through DeviceHttpClient.GetClient, so loaders for the same device ID share one
            // client and its session.
            DeviceDataLoader dataLoader = DeviceDataLoader.Create(device, this.Dispatcher, this.VideoAreaDesignService);
            InLoadingDeviceNeededMatchPatternGroup loadingDeviceNeededMatchPatternGroup
                = this.InLoadingDeviceNeededMatchPatternGroupFactory.Create(device.DeviceSettings);
            return new DeviceLoader(dataLoader, loadingDeviceNeededMatchPatternGroup);
        }


    }
}
