using AlvaRix.Domain;

namespace AlvaRix.Application
{
    /// <summary>
    /// The boards each option connector slot of a model can take, as option_connectors.json lists them.
    /// </summary>
    public class OptionPatternInformationGroupQuery
    {
        private IOptionConnectorsReader Reader { get; set; }

        public OptionPatternInformationGroupQuery(ISolutionDevicesSettingsRepository repository, IOptionConnectorsReader reader)
        {
            Reader = reader;
        }

        public OptionPatternInformationGroup GetOptionConnectorInformationGroup(string model)
        {
            return new OptionPatternInformationGroupFactory(Reader.Read()).Create(model);
        }
    }
}
