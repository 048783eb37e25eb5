/*
 * Builds the application's object graph at startup and returns it as a WebAppObject. Create runs
 * InitObjects, and each step there stores its result in a private property that later steps read.
 * The step order is therefore a dependency chain: the product-and-keys data feeds the dependency
 * container, and the container supplies the factories that the model unit factory, repository,
 * group service and memory initializer need. The last step attaches the memory initializer to the
 * loaded solution settings and to the repository. The group service and memory initializer are not
 * passed to WebAppObject; they are used only in those final steps.
 */
using BRIVIRIOFlux;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;

namespace AlvaRix.Server
{
    internal class WebAppObjectCreator
    {
        private Dispatcher Dispatcher { get; set; }

        private ProductModelUnitCreatable ProductModelUnitFactory { get; set; }
        
        private ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; set; }
        
        private IUserSettingsRepository UserSettingsRepository { get; set; }

        private IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; set; }

        private WebAppSettingList WebAppSettings { get; set; }

        private FirmwareList FirmwareList { get; set; }

        /// <summary>
        /// Typed as object because it is passed on through dynamic when the container is built.
        /// </summary>
        private object ProductAndKeys { get; set; }

        private ProductAndKeyPairsDependencyInstanceContainer ProductAndKeyPairsDependencyInstanceContainer { get; set; }

        private SolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

        private ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; set; }

        private ProductModelUnitGroupService ProductModelUnitGroupService { get; set; }

        private DeviceMemoryInitializer DeviceMemoryInitializer { get; set; }

        public WebAppObject Create()
        {
            InitObjects();

            return new WebAppObject(
                Dispatcher,
                ProductModelUnitFactory,
                SolutionDevicesSettingsRepository,
                UserSettingsRepository,
                VideoAreaDesignerSettingsRepository,
                WebAppSettings,
                FirmwareList,
                ProductAndKeyPairsDependencyInstanceContainer,
                SolutionDevicesSettingsEventRegister,
                ConnectionDestinationInfoStores);
        }

        private void InitObjects()
        {
            // Order matters: the container needs ProductAndKeys; the model unit factory needs the
            // container and Dispatcher; the repository needs the model unit factory and event
            // register; the connection stores need the repository; the group service and memory
            // initializer need the earlier results. Moving a step earlier leaves it reading a null
            // property.
            InitDispatcher();
            InitProductAndKeys();
            InitProductAndKeyPairsDependencyInstanceContainer();
            InitSolutionDevicesSettingsEventRegister();
            InitProductModelUnitFactory();
            InitSolutionDevicesSettingsRepository();
            InitVideoAreaDesignerSettingsRepository();
            InitUserSettingsRepository();
            InitWebAppSettings();
            InitFirmwareList();
            InitConnectionDestinationInfoStores();
            InitProductModelGroupService();
            InitDeviceMemoryInitializer();
            RegisterDeviceMemory();
        }

        private void InitSolutionDevicesSettingsRepository()
        {
            // The save directory comes from Settings.Default rather than the user settings
            // repository, which is built later.
            string destinationDirectory = Settings.Default.DestinationDirectory;
            OptionServiceFactory optionServiceFactory =
                (OptionServiceFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            DefaultDeviceSettingsCreatable defaultProductSettings = new(ProductModelUnitFactory);
            IDKJSONConverterGroupFactory brivirioJsonConverterGroupFactory =
                (IDKJSONConverterGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            // The solution directory and the default settings share one
            // DefaultDeviceSettingsCreatable and one model unit factory, so both create settings
            // the same way.
            SolutionDirectory solutionDirectory = new(defaultProductSettings, ProductModelUnitFactory, Dispatcher, brivirioJsonConverterGroupFactory, optionServiceFactory);
            SolutionDevicesSettings defaultDeviceSettings = SolutionDevicesSettings.CreateDefault(defaultProductSettings, ProductModelUnitFactory, optionServiceFactory);
            SolutionDevicesSettingsRepository = new SolutionDevicesSettingsRepository(
                destinationDirectory, defaultDeviceSettings, solutionDirectory, SolutionDevicesSettingsEventRegister);
        }

        private void InitUserSettingsRepository()
        {
            int localhostServerPort = Settings.Default.LocalhostServerPort;
            string destinationDirectory = Properties.Settings.Default.DestinationDirectory;
            string lastProduct = Settings.Default.LastProduct;
            // Uses the same three Settings.Default values and fixed "1" as
            // UserSettingDirectory.Load as the defaults, and uses UserSettingDirectory as the
            // backing store.
            UserSettings defaultUserSettings = new("1", localhostServerPort, destinationDirectory, lastProduct);
            UserSettingsRepository = new UserSettingsRepository(defaultUserSettings, new UserSettingDirectory());
        }

        private void InitProductModelUnitFactory()
        {
            string destinationDirectory = Settings.Default.DestinationDirectory;
            OptionServiceFactory optionServiceFactory = (OptionServiceFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            VideoAreaDesignService videoAreaDesignService = (VideoAreaDesignService)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(VideoAreaDesignService));
            // SetPropertyProduct is passed as a method reference, so it reads the container and
            // Dispatcher when the factory calls it, not now.
            ProductModelUnitFactory productModelUnitFactory = new(Dispatcher, optionServiceFactory, videoAreaDesignService, SetPropertyProduct);
            ProductModelUnitPropertyLoader productModelUnitPropertyLoader = new();
            ProductModelUnitFactory = new ProductModelUnitCreatable(productModelUnitPropertyLoader, productModelUnitFactory, optionServiceFactory);
        }

        private void InitVideoAreaDesignerSettingsRepository()
        {
            // Designer settings are stored under the current user's local application data folder.
            string directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            VideoAreaDesignerSettingsRepository = new VideoAreaDesignerSettingsRepository(directory, VideoAreaDesignerSettings.Default);
        }

        private void InitDispatcher()
        {
            Dispatcher = new Dispatcher();
        }

        private void InitWebAppSettings()
        {
            WebAppSettingsReader webAppSettingsReader = new();
            WebAppSettings = webAppSettingsReader.Read();
        }

        private void InitFirmwareList()
        {
            FirmwareListReader firmwareListReader = new();
            FirmwareList = firmwareListReader.Read();
        }

        private void InitProductAndKeys()
        {
            ProductAndKeysReader productAndKeysReader = new();
            ProductAndKeys = productAndKeysReader.Read();
        }

        private void InitProductAndKeyPairsDependencyInstanceContainer()
        {
            // The cast to dynamic makes the constructor overload be chosen at run time from the
            // reader's actual result type; if no overload matches, a RuntimeBinderException is
            // thrown.
            InstanceContainerInitializer instanceContainerInitializer = new InstanceContainerInitializer((dynamic)ProductAndKeys);
            ProductAndKeyPairsDependencyInstanceContainer = instanceContainerInitializer.GetInstanceContainer();
        }

        private void InitSolutionDevicesSettingsEventRegister()
        {
            SolutionDevicesSettingsEventRegister = new SolutionDevicesSettingsEventRegister();
        }

        private void InitConnectionDestinationInfoStores()
        {
            // Needs the repository and event register, so it must come after both of their Init
            // steps.
            ConnectionDestinationInfoStores = new ConnectionDestinationInfoStoreGroup(
                SolutionDevicesSettingsRepository, SolutionDevicesSettingsEventRegister);
        }

        private void InitProductModelGroupService()
        {
            var productModelUnitGroupFactory = (IDKJSONConverterGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            var productModelUnitGroupInitializerFactory = (IDKJSONInitializerGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONInitializerGroupFactory));
            var brivirioJsonLinkerGroupFactory = (IDKJSONLinkerGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONLinkerGroupFactory));
            // Three factories from the container feed one group service factory, which builds the
            // service against the shared repository, dispatcher and event register.
            var productModelUnitGroupServiceFactory = new ProductModelUnitGroupServiceFactory(productModelUnitGroupFactory, productModelUnitGroupInitializerFactory, brivirioJsonLinkerGroupFactory);

            this.ProductModelUnitGroupService = productModelUnitGroupServiceFactory.Create(
                this.SolutionDevicesSettingsRepository,
                this.Dispatcher,
                this.SolutionDevicesSettingsEventRegister);
        }

        private void InitDeviceMemoryInitializer()
        {
            // Uses the group service from the previous step, so InitProductModelGroupService must
            // run first.
            var factory = (IDKJSONConverterGroupFactory)this.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            var modelSeriesJSONFetcherFactory = (ModelSeriesJSONFetcherFactory)this.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(ModelSeriesJSONFetcherFactory));
            var invoker = new DeviceMemoriesInitializerCreater(this.Dispatcher, this.ProductModelUnitGroupService, factory, modelSeriesJSONFetcherFactory, this.ProductModelUnitFactory);
            this.DeviceMemoryInitializer = invoker.Create();
        }

        private void RegisterDeviceMemory()
        {
            // The initializer is registered twice: on the settings object the repository holds
            // now, and on the repository itself.
            var solutionDevicesSettings = this.SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            solutionDevicesSettings.RegisterDeviceMemoryInitializer(this.DeviceMemoryInitializer);
            this.SolutionDevicesSettingsRepository.RegisterDeviceMemoryInitializer(this.DeviceMemoryInitializer);
        }

        /// <summary>
        /// Callback for ProductModelUnitFactory that links two fixed property JSON paths on the
        /// unit it receives, each with an empty second argument; it looks up the linker factory
        /// again on every call.
        /// </summary>
        private void SetPropertyProduct(BRIVIRIO.Product.ProductModelUnit productModelUnit)
        {
            IDKJSONLinkerGroupFactory brivirioJsonLinkerGroupFactory =
                (IDKJSONLinkerGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(
                    typeof(IDKJSONLinkerGroupFactory));
            BRIVIRIOPropertyLinkerGroup brivirioPropertyLinkerGroup = brivirioJsonLinkerGroupFactory.Create(productModelUnit, Dispatcher);
            brivirioPropertyLinkerGroup.Link("property/systemsettings/advanced_menu.json", "");
            brivirioPropertyLinkerGroup.Link("property/outputimage/resolution.json", "");
        }
    }
}
