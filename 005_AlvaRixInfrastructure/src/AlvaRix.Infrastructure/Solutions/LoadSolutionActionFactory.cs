/*
 * Assembles a solution load action from three list loaders. The device list loader receives the
 * default device settings creator, the product unit creator, the dispatcher and the JSON converter
 * group factory. The solution action itself receives the three loaders, the unit creator and the
 * option service factory.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Infrastructure
{
    internal class LoadSolutionActionFactory
    {
        private LoadProjectListAction LoadProjectListAction { get; set; }
        private LoadDeviceListAction LoadDeviceListAction { get; set; }
        private LoadDeviceGroupListAction LoadDeviceGroupListAction { get; set; }
        private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
        private IDefaultDeviceSettingsCreatable DefaultDeviceSettingsCreatable { get; set; }
        private Dispatcher Dispatcher { get; set; }
        private IDKJSONConverterGroupFactory Factory { get; set; }
        private OptionServiceFactory OptionServiceFactory { get; set; }

        public LoadSolutionActionFactory(IProductModelUnitCreatable productModelUnitCreatable, IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable, Dispatcher dispatcher, IDKJSONConverterGroupFactory factory, OptionServiceFactory optionServiceFactory) {
            ProductModelUnitCreatable = productModelUnitCreatable;
            DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
            Dispatcher = dispatcher;
            Factory = factory;
            OptionServiceFactory = optionServiceFactory;
        }

        /// <summary>
        /// Each call builds fresh loaders and overwrites the fields, so the fields only hold the
        /// loaders from the most recent call and no two returned actions share a loader.
        /// </summary>
        public LoadSolutionAction Create() {
            this.LoadProjectListAction = new LoadProjectListAction();
            this.LoadDeviceListAction = new LoadDeviceListAction(DefaultDeviceSettingsCreatable ,this.ProductModelUnitCreatable, Dispatcher, Factory);
            this.LoadDeviceGroupListAction = new LoadDeviceGroupListAction();
            return new LoadSolutionAction(this.LoadProjectListAction, this.LoadDeviceListAction, this.LoadDeviceGroupListAction, this.ProductModelUnitCreatable, OptionServiceFactory);
        }
    }
}
