/*
 * Builds connector information for a model by passing the same model string to the key-group
 * factory and the pattern-group factory and combining the two results. Both factories come from
 * the constructor and are reused on every Create call.
 */
namespace AlvaRix.Domain;

public class OptionConnectorInformationFactory
{
    private OptionConnectorKeyGroupFactory KeysFactory { get; set; }
    private OptionPatternInformationGroupFactory PatternsFactory { get; set; }

    public OptionConnectorInformationFactory(
        OptionConnectorKeyGroupFactory keysFactory, 
        OptionPatternInformationGroupFactory patternsFactory)
    {
        this.KeysFactory = keysFactory;
        this.PatternsFactory = patternsFactory;
    }

    public OptionConnectorInformation Create(string model)
    {
        return new OptionConnectorInformation(
            this.KeysFactory.Create(model), 
            this.PatternsFactory.Create(model));
    }
}
