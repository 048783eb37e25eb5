/*
 * Builds a WriteToDeviceAction by resolving the JSON converter group, option service, JSON
 * restoration group and property API filters factories from the dependency container by type. It
 * passes them on with the repository, the product model unit creator and the connection
 * destination stores. The WebAppObject overload unpacks those four inputs and delegates to the
 * first, so both paths resolve their factories the same way.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server
{
    internal class WriteToDeviceActionFactory
    {
        public static WriteToDeviceAction Create(ISolutionDevicesSettingsRepository repository, ProductAndKeyPairsDependencyInstanceContainer dependencyInstanceContainer, ProductModelUnitCreatable productModelUnitCreatable, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
        {
            // As with the other factories, a wrong type from the container throws
            // InvalidCastException at the cast.
            IDKJSONConverterGroupFactory iDKJSONConverterGroupFactory = (IDKJSONConverterGroupFactory)dependencyInstanceContainer.GetInstance(typeof(IDKJSONConverterGroupFactory));
            OptionServiceFactory optionServiceFactory = (OptionServiceFactory)dependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            IDKJSONRestorationGroupFactory iDKJSONRestorationGroupFactory = (IDKJSONRestorationGroupFactory)dependencyInstanceContainer.GetInstance(typeof(IDKJSONRestorationGroupFactory));

            BRIVIRIOPropertyAPIFiltersFactory briviRioPropertyAPIFiltersFactory = (BRIVIRIOPropertyAPIFiltersFactory)dependencyInstanceContainer.GetInstance(typeof(BRIVIRIOPropertyAPIFiltersFactory));

            return new WriteToDeviceAction(repository, iDKJSONConverterGroupFactory, optionServiceFactory, iDKJSONRestorationGroupFactory, productModelUnitCreatable, connectionDestinationInfoStores, briviRioPropertyAPIFiltersFactory);
        }

        public static WriteToDeviceAction Create(WebAppObject webAppObject) 
        {
            return Create(webAppObject.SolutionDevicesSettingsRepository, webAppObject.ProductAndKeyPairsDependencyInstanceContainer, webAppObject.ProductModelUnitFactory, webAppObject.ConnectionDestinationInfoStores);
        }
    }
}
