/*
 * Builds the application's shared services in one fixed sequence and wraps them in a WebAppObject.
 * Create runs every Init step, and each step stores its result in a private property that later
 * steps read, so the order in InitObjects is the dependency order. Product-specific factories and
 * services are taken from an instance container filled from the product and key data read first.
 * The device memory initializer and the raw product and key data stay in this class; only the
 * other services are passed on.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server.Properties;
using BRIVIRIOFlux;
using System;
using static AlvaRix.Domain.SolutionDevicesSettings;

namespace AlvaRix.Server
{
    /// <summary>
    /// DI設計したい場合は、ここをどうにかすれば良い
    /// </summary>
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
        /// Holds whatever ProductAndKeysReader returns. It is typed dynamic, so its members are
        /// resolved only at run time and a mismatch shows up as a runtime error.
        /// </summary>
        private dynamic ProductAndKeys { get;set; }

        private ProductAndKeyPairsDependencyInstanceContainer ProductAndKeyPairsDependencyInstanceContainer { get; set; }

        private SolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

        private ProductModelUnitGroupService ProductModelUnitGroupService { get; set; }

        private DeviceMemoryInitializer DeviceMemoryInitializer { get; set; }


        /// <summary>
        /// Each call rebuilds every object, so two calls give two independent WebAppObjects with
        /// separate dispatchers and repositories.
        /// </summary>
        public WebAppObject Create()
        {
            InitObjects();

            return new WebAppObject(this.Dispatcher, this.ProductModelUnitFactory, this.SolutionDevicesSettingsRepository, this.UserSettingsRepository, this.VideoAreaDesignerSettingsRepository, this.WebAppSettings, this.FirmwareList, this.ProductAndKeyPairsDependencyInstanceContainer, this.SolutionDevicesSettingsEventRegister, this.ProductModelUnitGroupService);
        }

        private void InitObjects()
        {
            // The dispatcher comes first because the repository, the factories, the group service
            // and property linking all take it.
            InitDispatcher();
            // Product and key data must be read before the container is built from it. The
            // container must exist before any step that calls GetInstance.
            InitProductAndKeys();
            InitProductAndKeyPairsDependencyInstanceContainer();
            // The event register must exist before the settings repository and the group service,
            // which both receive it.
            InitSolutionDevicesSettingsEventRegister();
            InitProductModelUnitFactory();
            InitSolutionDevicesSettingsRepository();// ProductModelUnitFactoryのInit後に実行する
            // From here to the firmware list, each step uses none of the objects built above, so
            // these four could move without breaking anything.
            InitVideoAreaDesignerSettingsRepository();
            InitUserSettingsRepository();
            InitWebAppSettings();
            InitFirmwareList();
            // The group service needs the settings repository, the dispatcher and the event
            // register. The device memory initializer then needs the group service and the product
            // model unit factory, and registration needs both the initializer and the repository.
            // These last three steps must therefore stay in this order.
            InitProductModelGroupService();
            InitDeviceMemoryInitializer();
            RegisterDeviceMemory();
        }

        private void InitSolutionDevicesSettingsRepository()
        {
            // The auto-save directory comes straight from the application settings.
            var autoSaveDestinationDirectory = Settings.Default.DestinationDirectory;
            var optionServiceFactory = ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            // The solution directory and the default solution settings are built from this one
            // default-settings creator and the same option service factory instance.
            var defaultDeviceSettingsCreatable = new DefaultDeviceSettingsCreatable(this.ProductModelUnitFactory);
            var brivirioJsonConverterGroupFactory = ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));

            // The container returns interface-typed instances, so each one is cast here. A wrong
            // type under a key throws InvalidCastException.
            var solutionDirectory = new SolutionDirectory((IDefaultDeviceSettingsCreatable)defaultDeviceSettingsCreatable, this.ProductModelUnitFactory, this.Dispatcher, (IDKJSONConverterGroupFactory)brivirioJsonConverterGroupFactory, (OptionServiceFactory)optionServiceFactory);
            var solutionDevicesSettings = SolutionDevicesSettings.CreateDefault((IDefaultDeviceSettingsCreatable)defaultDeviceSettingsCreatable, this.ProductModelUnitFactory, (OptionServiceFactory)optionServiceFactory);
            this.SolutionDevicesSettingsRepository = new SolutionDevicesSettingsRepository(autoSaveDestinationDirectory, solutionDevicesSettings, solutionDirectory, this.SolutionDevicesSettingsEventRegister);
        }

        private void InitUserSettingsRepository()
        {
            var localhostServerPort = Settings.Default.LocalhostServerPort;
            var destinationDirectory = Settings.Default.DestinationDirectory;
            var wwwRootDirectory = Settings.Default.WWWRootDirectory;
            // Every value comes from the application settings defaults.
            var userSettings = new UserSettings("1", localhostServerPort, destinationDirectory, wwwRootDirectory);
            this.UserSettingsRepository = new UserSettingsRepository(userSettings, new UserSettingDirectory());
        }

        private void InitProductModelUnitFactory()
        {
            var autoSaveDestinationDirectory = Settings.Default.DestinationDirectory;
            var optionServiceFactory = (OptionServiceFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            var videoAreaDesignService = (VideoAreaDesignService)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(VideoAreaDesignService));
            // The SetPropertyEvent lambda captures this, so SetPropertyProduct reads the container
            // when the event fires, not when the factory is built.
            var productModelUnitConfigurableFactory = new ProductModelUnitFactory(this.Dispatcher, OptionServiceFactory: optionServiceFactory, VideoAreaDesignService: videoAreaDesignService,SetPropertyEvent: (ProductModelUnit productModelUnit) => SetPropertyProduct(productModelUnit));
            var productModelUnitPropertyLoader = new ProductModelUnitPropertyLoader();

            // The option service factory fills two roles: it goes into the configurable factory
            // and also into the creatable as the monitor-related option factory.
            this.ProductModelUnitFactory = new ProductModelUnitCreatable(OutputLogConfiguringUnitLoader:productModelUnitPropertyLoader,ProductModelUnitConfigurableFactory:productModelUnitConfigurableFactory, MonitorAboutRelatedOptionServiceFactory: optionServiceFactory);
        }
        

        private void InitVideoAreaDesignerSettingsRepository()
        {
            // Video area designer settings live in the user's local application data folder and
            // start from VideoAreaDesignerSettings.Default.
            var directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            this.VideoAreaDesignerSettingsRepository = new VideoAreaDesignerSettingsRepository(directory, VideoAreaDesignerSettings.Default); 
        }

        private void InitDispatcher()
        {
            this.Dispatcher = new Dispatcher();
        }

        private void InitWebAppSettings()
        {
            var settingReader = new WebAppSettingsReader();
            this.WebAppSettings = settingReader.Read();
        }

        private void InitFirmwareList()
        {
            var firmwareReader = new FirmwareListReader();
            this.FirmwareList = firmwareReader.Read();
        }

        private void InitProductAndKeys()
        {
            var reader = new ProductAndKeysReader();
            this.ProductAndKeys = reader.Read();
        }

        private void InitProductAndKeyPairsDependencyInstanceContainer()
        {
            var initializer = new InstanceContainerInitializer(this.ProductAndKeys);
            this.ProductAndKeyPairsDependencyInstanceContainer = initializer.GetInstanceContainer();
        }

        private void InitSolutionDevicesSettingsEventRegister()
        {
            this.SolutionDevicesSettingsEventRegister = new SolutionDevicesSettingsEventRegister();
        }

        private void InitProductModelGroupService()
        {
            // Three group factories are pulled from the container and combined into one service
            // factory. The service it creates works on the settings repository, so that repository
            // must already exist.
            var productModelUnitGroupFactory = (IDKJSONConverterGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            var productModelUnitGroupInitializerFactory = (IDKJSONInitializerGroupFactory) ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONInitializerGroupFactory));
            var brivirioJsonLinkerGroupFactory = (IDKJSONLinkerGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONLinkerGroupFactory));
            var productModelUnitGroupServiceFactory = new ProductModelUnitGroupServiceFactory(productModelUnitGroupFactory, productModelUnitGroupInitializerFactory, brivirioJsonLinkerGroupFactory);

            this.ProductModelUnitGroupService = productModelUnitGroupServiceFactory.Create(
                solutionDevicesSettingsRepository: this.SolutionDevicesSettingsRepository, 
                dispatcher: this.Dispatcher, 
                solutionDevicesSettingsEventRegister: this.SolutionDevicesSettingsEventRegister);
        }

        private void InitDeviceMemoryInitializer()
        {
            var factory = (IDKJSONConverterGroupFactory)this.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            var modelSeriesJSONFetcherFactory = (ModelSeriesJSONFetcherFactory)this.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(ModelSeriesJSONFetcherFactory));
            // The same converter group factory that the group service uses is taken again here,
            // together with the model series fetcher factory and the product model unit factory.
            var invoker = new DeviceMemoriesInitializerCreater(this.Dispatcher, this.ProductModelUnitGroupService, factory, modelSeriesJSONFetcherFactory, this.ProductModelUnitFactory);
            this.DeviceMemoryInitializer = invoker.Create();
        }

        private void RegisterDeviceMemory()
        {
            // The initializer is registered on the current solution settings object and on the
            // repository itself, so both hold the same instance.
            var solutionDevicesSettings = this.SolutionDevicesSettingsRepository.GetSolutionDevicesSettings();
            solutionDevicesSettings.RegisterDeviceMemoryInitializer(this.DeviceMemoryInitializer);
            this.SolutionDevicesSettingsRepository.RegisterDeviceMemoryInitializer(this.DeviceMemoryInitializer);
        }

        private void SetPropertyProduct(ProductModelUnit productModelUnit) 
        {
            // Each call creates a new linker group for the given unit and dispatcher. It then
            // links the advanced menu and resolution property JSON files, both with an empty
            // second argument.
            var factory = (IDKJSONLinkerGroupFactory)ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(IDKJSONLinkerGroupFactory));
            var brivirioPropertyLinkerGroup = factory.Create(productModelUnit, this.Dispatcher);
            brivirioPropertyLinkerGroup.Link("property/systemsettings/advanced_menu.json", "");
            brivirioPropertyLinkerGroup.Link("property/outputimage/resolution.json", "");
        }
    }
}
