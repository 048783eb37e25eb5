/*
 * A keyed service that creates an option extractor, applier and validater. The validater gets a
 * function from string to string.
 */
namespace AlvaRix.Domain
{
    public interface IOptionService
    {
        string Key { get; }

        OptionExtractor CreateOptionExtractor();
        OptionApplier CreateOptionApplier();
        OptionConnectorValidater CreateOptionValidater(Func<string, string> getTargetJsonFunc);
    }
}
