namespace PelviVo.Forms
{
    /// <summary>
    /// Spacing values for laying out connector label and combobox pairs. Private setters keep them
    /// fixed once constructed.
    /// </summary>
    internal class OptionConnectorLabelAndComboboxPairConfiguration
    {
        public int ControlTop { get; private set; } = 16;
        public int ControlBottom { get; private set; } = 12;
        public int BetweenUpAndDownControlReach { get; private set; } = 6;
        public int ControlLeft { get; private set; } = 12;
        public int ControlRight { get; private set; } = 12;
        public int BetweenLabelToComboboxReach { get; private set; } = 3;
        public int BetweenInOutReach { get; private set; } = 50;
        /// <summary>
        /// Every value is stored as given, replacing the initializer defaults, with no range check,
        /// so zero or negative spacing passes through.
        /// </summary>
        public OptionConnectorLabelAndComboboxPairConfiguration(int controlTop, int controlBottom, int betweenUpAndDownControlReach, int controlLeft, int controlRight, int betweenLabelToComboboxReach, int betweenInOutReach)
        {
            ControlTop = controlTop;
            ControlBottom = controlBottom;
            BetweenUpAndDownControlReach = betweenUpAndDownControlReach;
            ControlLeft = controlLeft;
            ControlRight = controlRight;
            BetweenLabelToComboboxReach = betweenLabelToComboboxReach;
            BetweenInOutReach = betweenInOutReach;
        }
    }
}
