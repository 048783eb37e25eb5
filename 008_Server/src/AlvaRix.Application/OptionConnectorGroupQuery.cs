using AlvaRix.Domain;

namespace AlvaRix.Application
{
    /// <summary>
    /// The boards a device's settings say are fitted in its option connector slots (null for a model without options).
    /// </summary>
    public class OptionConnectorGroupQuery
    {
        private IDeviceQuery DeviceQuery { get; set; }

        private OptionServiceFactory OptionServiceFactory { get; set; }

        public OptionConnectorGroupQuery(IDeviceQuery deviceQuery, OptionServiceFactory optionServiceFactory)
        {
            DeviceQuery = deviceQuery;
            OptionServiceFactory = optionServiceFactory;
        }

        public OptionConnectorGroup GetOptionConnectorGroup(string id)
        {
            var device = DeviceQuery.GetDevice(id);
            var optionService = OptionServiceFactory.CreateService(device.ProductModel);
            return optionService?.CreateOptionExtractor().GetOptionConnectors(device.DeviceSettings);
        }
    }
}
