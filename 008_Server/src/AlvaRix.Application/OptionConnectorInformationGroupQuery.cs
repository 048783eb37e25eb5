using AlvaRix.Domain;

namespace AlvaRix.Application
{
    /// <summary>
    /// The option connector slots of a model, as option_connectors.json lists them.
    /// </summary>
    public class OptionConnectorInformationGroupQuery
    {
        private IOptionConnectorsReader Reader { get; set; }

        public OptionConnectorInformationGroupQuery(ISolutionDevicesSettingsRepository repository, IOptionConnectorsReader reader)
        {
            Reader = reader;
        }

        public OptionConnectorKeyGroup GetOptionConnectorInformationGroup(string model)
        {
            return new OptionConnectorKeyGroupFactory(Reader.Read()).Create(model);
        }
    }
}
