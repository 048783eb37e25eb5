/*
 * Wraps a list of connector pattern entries and picks out the entry for the In, Out or Audio type.
 */
using System.Collections;

namespace AlvaRix.Domain;

public class OptionPatternInformationGroup : IEnumerable<OptionPatternInformation>
{
    private List<OptionPatternInformation> OptionPatterns { get; set; }

    public OptionPatternInformationGroup(List<OptionPatternInformation> optionPatterns)
    {
        OptionPatterns = optionPatterns;
    }

    /// <summary>
    /// First() throws InvalidOperationException when no entry has type In; when several do, only
    /// the earliest in list order is returned. GetOutput and GetAudio behave the same for their
    /// types.
    /// </summary>
    public OptionPatternInformation GetInput()
    {
        return this.OptionPatterns.Where((s) => s.Type == OptionConnectorType.In).First();
    }

    public OptionPatternInformation GetOutput()
    {
        return this.OptionPatterns.Where((s) => s.Type == OptionConnectorType.Out).First();
    }

    public OptionPatternInformation GetAudio()
    {
        return this.OptionPatterns.Where((s) => s.Type == OptionConnectorType.Audio).First();
    }

    public IEnumerator<OptionPatternInformation> GetEnumerator() => OptionPatterns.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => OptionPatterns.GetEnumerator();
}
