/*
 * Holds the shared services that the controllers and factories read when they build their request
 * handlers: the dispatcher, model unit factory, repositories, web settings, firmware list,
 * dependency container, event register and connection stores. The constructor fills it once, and
 * every member except Firmwares has a private setter. Its helpers look up a dependency in the
 * container by type and bundle the same four members into the entity groups that the set-value and
 * get-value handlers take.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using BRIVIRIOFlux;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server
{
    internal class WebAppObject
    {
        /// <summary>
        /// This single Dispatcher is shared by everything that is built from this object.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        public ProductModelUnitCreatable ProductModelUnitFactory { get; private set; }

        public ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; private set; }
        
        public IUserSettingsRepository UserSettingsRepository { get; private set; }

        public IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; private set; }

        public WebAppSettingList WebAppSettings { get; private set; }
        
        /// <summary>
        /// Unlike the other members, Firmwares has a public setter, so it can be replaced after
        /// construction.
        /// </summary>
        public FirmwareList Firmwares { get; set; }

        public ProductAndKeyPairsDependencyInstanceContainer ProductAndKeyPairsDependencyInstanceContainer { get; private set; }

        public SolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; private set; }
        public ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; private set; }

        public WebAppObject(
            Dispatcher dispatcher,
            ProductModelUnitCreatable productModelUnitFactory,
            ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository,
            IUserSettingsRepository userSettingsRepository,
            IVideoAreaDesignerSettingsRepository videoAreaDesignerSettingsRepository,
            WebAppSettingList webAppSettings,
            FirmwareList firmwares,
            ProductAndKeyPairsDependencyInstanceContainer productAndKeyPairsDependencyInstanceContainer,
            SolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister,
            ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
        {
            Dispatcher = dispatcher;
            ProductModelUnitFactory = productModelUnitFactory;
            SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
            UserSettingsRepository = userSettingsRepository;
            VideoAreaDesignerSettingsRepository = videoAreaDesignerSettingsRepository;
            WebAppSettings = webAppSettings;
            Firmwares = firmwares;
            ProductAndKeyPairsDependencyInstanceContainer = productAndKeyPairsDependencyInstanceContainer;
            SolutionDevicesSettingsEventRegister = solutionDevicesSettingsEventRegister;
            ConnectionDestinationInfoStores = connectionDestinationInfoStores;
        }

        /// <summary>
        /// Returns the container's instance as the common interface; callers cast it to the
        /// concrete type they asked for and get InvalidCastException on a mismatch.
        /// </summary>
        public IProductAndKeyPairsDependency GetProductAndKeyPairsDependency(System.Type type)
        {
            return ProductAndKeyPairsDependencyInstanceContainer.GetInstance(type);
        }
        
        /// <summary>
        /// Creates a new group on each call from the same repository, dispatcher, settings and
        /// designer repository, so the set and get handlers work on shared state.
        /// </summary>
        public SetValueWebApiEntityGroup ToSetValueWebApiEntityGroup()
        {
            return new(
                SolutionDevicesSettingsRepository,
                Dispatcher,
                WebAppSettings,
                VideoAreaDesignerSettingsRepository);
        }
        
        /// <summary>
        /// Holds exactly the same four members as the set-value group, in the same order.
        /// </summary>
        public GetValueWebApiRequestEntityGroup ToGetValueWebApiRequestEntityGroup()
        {
            return new(
                SolutionDevicesSettingsRepository,
                Dispatcher,
                WebAppSettings,
                VideoAreaDesignerSettingsRepository);
        }
    }
}
