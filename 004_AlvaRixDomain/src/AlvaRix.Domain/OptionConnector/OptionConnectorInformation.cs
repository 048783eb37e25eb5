/*
 * Pairs the connector key group and the pattern group for one model; both are set only by the
 * constructor.
 */
namespace AlvaRix.Domain;

public class OptionConnectorInformation
{    
    public OptionConnectorKeyGroup Keys { get; private set; }
    public OptionPatternInformationGroup Patterns { get; private set; }

    public OptionConnectorInformation(
        OptionConnectorKeyGroup keys, 
        OptionPatternInformationGroup patterns)
    {
        Keys = keys;
        Patterns = patterns;
    }
}
