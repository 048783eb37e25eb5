/*
 * Associates one connector type with the board models that fit it; the array is stored as given,
 * so the caller and this object share it.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

public class OptionPatternInformation
{
    public OptionConnectorType Type { get; private set; }
    public OptionConnectorBoardModel[] ModelPatterns { get; private set; }

    public OptionPatternInformation(OptionConnectorType type, OptionConnectorBoardModel[] modelPatterns)
    {
        this.Type = type;
        this.ModelPatterns = modelPatterns;
    }
}
