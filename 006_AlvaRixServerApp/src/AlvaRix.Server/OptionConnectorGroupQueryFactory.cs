/*
 * Builds an OptionConnectorGroupQuery from a DeviceQuery over the solution devices repository and
 * the OptionServiceFactory resolved from the WebAppObject's container.
 */
namespace AlvaRix.Server;
internal class OptionConnectorGroupQueryFactory
{
    public static AlvaRix.Application.OptionConnectorGroupQuery Creatte(WebAppObject webAppObject)
    {
        var deviceQuery = new Application.DeviceQuery(webAppObject.SolutionDevicesSettingsRepository);
        var optionServiceFactory = (Domain.OptionServiceFactory)webAppObject.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(Domain.OptionServiceFactory));
        return new Application.OptionConnectorGroupQuery(deviceQuery, optionServiceFactory);
    }
}
