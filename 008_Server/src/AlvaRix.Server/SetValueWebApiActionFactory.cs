/*
 * Builds a SetValueWebApiAction from objects resolved out of the dependency container by type. The
 * JSON converter, initializer and linker group factories and the option service factory are
 * bundled into one dependency group. The property API filters factory is resolved separately and
 * passed alongside that group, together with the entities, the event register and the connection
 * destination stores given by the caller.
 */
using BRIVIRIO.Product;
using AlvaRix.Application;
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    internal class SetValueWebApiActionFactory
    {
        public static SetValueWebApiAction Create(SetValueWebApiEntityGroup entities, ProductAndKeyPairsDependencyInstanceContainer dependencyInstanceContainer,
            SolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
        {
            // Each cast throws InvalidCastException if the container returns another type; a null
            // result is passed on unchanged.
            IDKJSONConverterGroupFactory iDKJSONConverterGroupFactory = (IDKJSONConverterGroupFactory)dependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            IDKJSONInitializerGroupFactory iDKJSONInitializerGroupFactory = (IDKJSONInitializerGroupFactory)dependencyInstanceContainer.GetInstance(typeof(IDKJSONInitializerGroupFactory));
            IDKJSONLinkerGroupFactory iDKJSONLinkerGroupFactory = (IDKJSONLinkerGroupFactory)dependencyInstanceContainer.GetInstance(typeof(IDKJSONLinkerGroupFactory));
            OptionServiceFactory optionServiceFactory = (OptionServiceFactory)dependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            SetValueWebApiProductAndKeyPairsDependencyGroup dependencies = new SetValueWebApiProductAndKeyPairsDependencyGroup(iDKJSONConverterGroupFactory, iDKJSONInitializerGroupFactory, iDKJSONLinkerGroupFactory, optionServiceFactory);

            BRIVIRIOPropertyAPIFiltersFactory briviRioPropertyAPIFiltersFactory = (BRIVIRIOPropertyAPIFiltersFactory)dependencyInstanceContainer.GetInstance(typeof(BRIVIRIOPropertyAPIFiltersFactory));

            return new SetValueWebApiAction(entities, dependencies, solutionDevicesSettingsEventRegister, connectionDestinationInfoStores, briviRioPropertyAPIFiltersFactory);
        }
    }
}
