using AlvaRix.Domain;

namespace PelviVo.Forms
{
    /// <summary>
    /// Audio subset of the pair manager. The count, the keys and the model patterns must all come
    /// from the audio subset, so that they match the "Audio" prefix.
    /// </summary>
    internal class AudioOptionConnectorLabelAndComboboxPairManager : OptionConnectorLabelAndComboboxPairManagerBase
    {
        protected override string ConnectorPrefix { get; set; } = "Audio";

        public AudioOptionConnectorLabelAndComboboxPairManager(int labelLeft, OptionConnectorKeyGroup optionConnectorInformation, OptionPatternInformationGroup optionPatternInformation, OptionConnectorLabelAndComboboxPairConfiguration configuration) : base(labelLeft, optionConnectorInformation, optionPatternInformation, configuration)
        {
        }

        protected override int GetConnectorCount()
        {
            return OptionConnectorInformation.GetAudioCount();
        }

        protected override OptionConnectorKeyGroup GetOptionConnectorKeys()
        {
            return OptionConnectorInformation.GetAudioOnly();
        }

        protected override OptionConnectorBoardModel[] GetModelPatterns()
        {
            return OptionPatternInformation.GetAudio().ModelPatterns;
        }
    }
}
