/*
 * Groups the devices settings repository, dispatcher, web app settings and video area designer
 * settings repository into one object. Private setters mean each value is set only by the
 * constructor and can be passed on as a single unit.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    public class GetValueWebApiRequestEntityGroup
    {
        public ISolutionDevicesSettingsRepository Repository { get; private set; }
        public Dispatcher Dispatcher { get; private set; }
        public WebAppSettingList WebAppSettings { get; private set; }
        public IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; private set; }

        public GetValueWebApiRequestEntityGroup(ISolutionDevicesSettingsRepository repository, Dispatcher dispatcher, WebAppSettingList webAppSettings, IVideoAreaDesignerSettingsRepository videoAreaDesignerSettingsRepository)
        {
            Repository = repository;
            Dispatcher = dispatcher;
            WebAppSettings = webAppSettings;
            VideoAreaDesignerSettingsRepository = videoAreaDesignerSettingsRepository;
        }
    }

}
