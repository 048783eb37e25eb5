/*
 * Keeps one ProductModelUnitService per device in the solution's device settings and routes
 * property updates to the services with the matching product ID. The constructor builds the
 * service list from the repository. The list is rebuilt from scratch whenever the repository
 * raises Updated or a registered SolutionDevicesSettings raises DeviceInformationChanged. Each
 * rebuild replaces the old services, with their updaters, initializers, linkers and copy actions,
 * rather than patching them.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class ProductModelUnitGroupService
    {
        private List<ProductModelUnitService> Services { get; set; }
        private ISolutionDevicesSettingsRepository Repository { get; set; }
        private IDKJSONConverterGroupFactory ConverterGroupFactory { get; set; }
        private IDKJSONInitializerGroupFactory InitializerGroupFactory { get; set; }
        private IDKJSONLinkerGroupFactory LinkerGroupFactory { get; set; }
        private Dispatcher Dispatcher { get; set; }
        private ISolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

        public ProductModelUnitGroupService(ISolutionDevicesSettingsRepository repository, IDKJSONConverterGroupFactory converterGroupFactory, IDKJSONInitializerGroupFactory initializerGroupFactory, IDKJSONLinkerGroupFactory linkerGroupFactory, Dispatcher dispatcher, ISolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister)
        {
            this.Repository = repository;
            // The handler is attached before the factories below are assigned, but the first
            // GetServices call waits until the end of the constructor, because GetService reads
            // those factories.
            this.Repository.Updated += (sender, e) => { this.Services = this.GetServices(); };

            this.ConverterGroupFactory = converterGroupFactory;
            this.InitializerGroupFactory = initializerGroupFactory;
            this.LinkerGroupFactory = linkerGroupFactory;
            this.Dispatcher = dispatcher;
            this.SolutionDevicesSettingsEventRegister = solutionDevicesSettingsEventRegister;

            // Passes RegisterToSolutionDevicesSettings to the register; each
            // SolutionDevicesSettings it is called with will trigger a rebuild on
            // DeviceInformationChanged.
            this.SolutionDevicesSettingsEventRegister.AddEventRegisterAction(this.RegisterToSolutionDevicesSettings);
            this.Services = this.GetServices();
        }


        public void Update(string productID, string propertyName, BRIVIRIOPropertyAPIData propertyData)
        {
            foreach (var service in this.Services)
            {
                // Every service whose product ID matches gets the update, so duplicate IDs mean
                // duplicate updates; an unknown ID does nothing.
                if (service.ProductID != productID)
                {
                    continue;
                }

                service.Update(propertyName, propertyData);
            }
        }

        private List<ProductModelUnitService> GetServices()
        {
            var solutionDevicesSettings = this.Repository.GetSolutionDevicesSettings();
            var services = new List<ProductModelUnitService>();

            foreach (var device in solutionDevicesSettings.Devices)
            {
                services.Add(this.GetService(device.DeviceSettings, this.Dispatcher));
            }

            return services;
        }

        private ProductModelUnitService GetService(ProductModelUnit productModelUnit, Dispatcher dispatcher)
        {
            var converters = this.ConverterGroupFactory.Create(productModelUnit);
            var propertyUpdaters = PropertyUpdaterGroupFactory.Create(productModelUnit.ProductID, dispatcher, converters);
            // Menu initializers always come from the ICP_V4 factory here, whatever the unit's
            // product model.
            var menuInitializers = ICP_V4MenuInitializerGroupFactory.Create(this.InitializerGroupFactory.Create(productModelUnit), productModelUnit.ProductID, dispatcher);
            var propertyLinkers = this.LinkerGroupFactory.Create(productModelUnit, dispatcher);
            // All five parts share the dispatcher passed in and are bound to this one unit's
            // product ID.
            var propertyCopyActions = new MSD_VSeriesJSONCopyActionGroup(productModelUnit, dispatcher).Create();

            return new ProductModelUnitService(productModelUnit.ProductID, propertyUpdaters, menuInitializers, propertyLinkers, propertyCopyActions);
        }

        private void RegisterToSolutionDevicesSettings(SolutionDevicesSettings solutionDevicesSettings)
        {
            solutionDevicesSettings.DeviceInformationChanged += (sender, e) =>
            {
                this.Services = this.GetServices();
            };
        }
    }
}
