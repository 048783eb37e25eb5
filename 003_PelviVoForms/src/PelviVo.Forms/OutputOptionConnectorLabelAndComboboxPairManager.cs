/*
 * Specializes the label and drop-down layout for output connectors. The connector count, the keys
 * and the selectable board models all come from the output-only parts of the connector and pattern
 * groups. Labels are prefixed "Out".
 */
using AlvaRix.Domain;

namespace PelviVo.Forms
{
    internal class OutputOptionConnectorLabelAndComboboxPairManager : OptionConnectorLabelAndComboboxPairManagerBase
    {
        protected override string ConnectorPrefix { get; set; } = "Out";

        public OutputOptionConnectorLabelAndComboboxPairManager(
            int labelLeft,
            OptionConnectorKeyGroup optionConnectorInformation,
            OptionPatternInformationGroup optionPatternInformation,
            OptionConnectorLabelAndComboboxPairConfiguration configuration)
            : base(labelLeft, optionConnectorInformation, optionPatternInformation, configuration)
        {
        }

        protected override int GetConnectorCount()
        {
            // The base class reads keys 0 to count−1 from GetOptionConnectorKeys. This count
            // therefore has to agree with the size of the output-only key group.
            return OptionConnectorInformation.GetOutputCount();
        }

        protected override OptionConnectorKeyGroup GetOptionConnectorKeys()
        {
            return OptionConnectorInformation.GetOutputOnly();
        }

        protected override OptionConnectorBoardModel[] GetModelPatterns()
        {
            return OptionPatternInformation.GetOutput().ModelPatterns;
        }
    }
}
