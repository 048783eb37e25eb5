using AlvaRix.Domain;

namespace PelviVo.Forms
{
    /// <summary>
    /// Input subset of the pair manager. The count, the keys and the model patterns must all come
    /// from the input subset, so that they match the "In" prefix.
    /// </summary>
    internal class InputOptionConnectorLabelAndComboboxPairManager : OptionConnectorLabelAndComboboxPairManagerBase
    {
        protected override string ConnectorPrefix { get; set; } = "In";

        public InputOptionConnectorLabelAndComboboxPairManager(int labelLeft, OptionConnectorKeyGroup optionConnectorInformation, OptionPatternInformationGroup optionPatternInformation, OptionConnectorLabelAndComboboxPairConfiguration configuration) : base(labelLeft, optionConnectorInformation, optionPatternInformation, configuration)
        {
        }

        protected override int GetConnectorCount()
        {
            return OptionConnectorInformation.GetInputCount();
        }

        protected override OptionConnectorKeyGroup GetOptionConnectorKeys()
        {
            return OptionConnectorInformation.GetInputOnly();
        }

        protected override OptionConnectorBoardModel[] GetModelPatterns()
        {
            return OptionPatternInformation.GetInput().ModelPatterns;
        }
    }
}
