/*
 * Holds the converter, initializer and linker group factories, so that a
 * ProductModelUnitGroupService can be built later from just the per-solution repository,
 * dispatcher and event register.
 */
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class ProductModelUnitGroupServiceFactory
    {
        private IDKJSONConverterGroupFactory ConverterGroupFactory { get; set; }
        private IDKJSONInitializerGroupFactory InitializerGroupFactory { get; set; }
        private IDKJSONLinkerGroupFactory LinkerGroupFactory { get; set; }

        public ProductModelUnitGroupServiceFactory(IDKJSONConverterGroupFactory converterGroupFactory, IDKJSONInitializerGroupFactory initializerGroupFactory, IDKJSONLinkerGroupFactory linkerGroupFactory)
        {
            this.ConverterGroupFactory = converterGroupFactory;
            this.InitializerGroupFactory = initializerGroupFactory;
            this.LinkerGroupFactory = linkerGroupFactory;
        }


        /// <summary>
        /// Each call returns a new service, which at once reads the repository and subscribes to
        /// its Updated event, so repeated calls add further subscribers.
        /// </summary>
        public ProductModelUnitGroupService Create(ISolutionDevicesSettingsRepository repository, Dispatcher dispatcher, ISolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister)
        {
            return new ProductModelUnitGroupService(repository, this.ConverterGroupFactory, this.InitializerGroupFactory, this.LinkerGroupFactory, dispatcher, solutionDevicesSettingsEventRegister);
        }
    }
}
