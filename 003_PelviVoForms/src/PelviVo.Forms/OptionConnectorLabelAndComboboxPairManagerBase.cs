/*
 * Builds a vertical column of label and drop-down pairs on a parent control, one pair per
 * connector key that a subclass supplies, and reads the user's choices back.
 * LocateLabelAndCombobox must run first because it creates and records the comboboxes. Until it
 * runs, OptionConnectors returns null and SetValueToConnectorControl has nothing to update. Each
 * combobox keeps its connector key in Tag. That key lets the selections be turned back into
 * connectors and lets saved connectors be matched to their boxes. The subclass supplies the
 * connector count, the keys and the selectable board models.
 */
using AlvaRix.Domain;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace PelviVo.Forms
{
    internal abstract class OptionConnectorLabelAndComboboxPairManagerBase
    {
        /// <summary>
        /// Null, not an empty list, means no layout has happened. Otherwise there is one connector
        /// per combobox, in layout order.
        /// </summary>
        public IEnumerable<OptionConnector>? OptionConnectors
        {
            get
            {
                if (OptionConnectorComboboxes.Count == 0) return null;

                List<OptionConnector> optionConnectors = new List<OptionConnector>();
                foreach (var combobox in OptionConnectorComboboxes)
                {
                    OptionConnectorKey tag = (OptionConnectorKey)combobox.Tag;
                    OptionConnectorBoardModel model = (OptionConnectorBoardModel)combobox.SelectedItem;
                    OptionConnector optionConnector = new OptionConnector(tag.Type, tag.Number, model);
                    optionConnectors.Add(optionConnector);
                }
                return optionConnectors;
            }
        }

        protected int LabelLeft { get; set; }
        protected int LabelWidth { get; set; }
        protected int ComboboxWidth { get; set; }
        protected OptionConnectorKeyGroup OptionConnectorInformation { get; set; }
        protected OptionPatternInformationGroup OptionPatternInformation { get; set; }
        protected OptionConnectorLabelAndComboboxPairConfiguration Configuration { get; set; }
        protected Font Font { get; set; }


        protected List<ComboBox> OptionConnectorComboboxes { get; set; } = new List<ComboBox>();
        protected readonly int ConboboxHeight = 23;

        /// <summary>
        /// This is worked out again on every read. During layout LabelWidth holds the width of the
        /// label just added, so each combobox begins a fixed gap after its own label. For example,
        /// LabelLeft 10, a label width of 40 and a gap of 5 give a combobox left of 55.
        /// </summary>
        private int ComboboxLeft => LabelLeft + LabelWidth + Configuration.BetweenLabelToComboboxReach;

        protected virtual string ConnectorPrefix { get; set; } = "Base";

        /// <summary>
        /// After layout this uses the last pair's label and combobox widths, not the widest pair's.
        /// </summary>
        public int ComboboxRight => ComboboxLeft + ComboboxWidth;

        public OptionConnectorLabelAndComboboxPairManagerBase(
            int labelLeft,
            OptionConnectorKeyGroup optionConnectorInformation,
            OptionPatternInformationGroup optionPatternInformation,
            OptionConnectorLabelAndComboboxPairConfiguration configuration)
        {
            LabelLeft = labelLeft;
            OptionConnectorInformation = optionConnectorInformation;
            OptionPatternInformation = optionPatternInformation;
            Configuration = configuration;
        }

        /// <summary>
        /// Each combobox compares every given connector against its Tag key. If several match, the
        /// last one wins. A box with no match keeps its current selection.
        /// </summary>
        public void SetValueToConnectorControl(OptionConnectorGroup optionConnectors)
        {
            foreach (var control in OptionConnectorComboboxes)
            {
                foreach (var optionConnector in optionConnectors)
                {
                    if (!optionConnector.EqualsConnectorInformation(control.Tag)) continue;

                    control.SelectedItem = optionConnector.BoardModel;
                }
            }
        }

        public void LocateLabelAndCombobox(Control parentControl)
        {
            // The font is stored before any combobox is built, because GetComboBox measures item
            // text with it.
            Font = parentControl.Font;
            // Only the tracked list is cleared. Controls that an earlier call added to a parent
            // stay in that parent's Controls.
            OptionConnectorComboboxes.Clear();
            int connectorCount = GetConnectorCount();
            OptionConnectorKeyGroup optionConnectorKeyGroup = GetOptionConnectorKeys();
            // Keys are read by position, so the key group must hold at least connectorCount
            // entries. A count of zero adds nothing.
            for (int locateNumber = 0; locateNumber <= connectorCount - 1; locateNumber++)
            {
                OptionConnectorKey optionConnectorKey = optionConnectorKeyGroup[locateNumber];
                Label label = GetLabel(optionConnectorKey, locateNumber);
                parentControl.Controls.Add(label);
                // This must be set before GetComboBox, because ComboboxLeft reads it.
                LabelWidth = label.Width;

                ComboBox combobox = GetComboBox(optionConnectorKey, locateNumber);
                parentControl.Controls.Add(combobox);
                OptionConnectorComboboxes.Add(combobox);
                ComboboxWidth = combobox.Width;
            }
        }

        private Label GetLabel(OptionConnectorKey optionConnectorInformation, int index)
        {
            Label label = new Label();
            label.Left = LabelLeft;
            // Rows are stacked by index. With ControlTop 10 and a gap of 6, index 2 gives 10 +
            // 23×2 + 6×2 = 68.
            label.Top = Configuration.ControlTop + ConboboxHeight * index + Configuration.BetweenUpAndDownControlReach * index;
            label.AutoSize = true;
            // For example, the prefix "Out" and connector number 3 give "Out3:".
            label.Text = ConnectorPrefix + optionConnectorInformation.Number + ":";
            return label;
        }


        private ComboBox GetComboBox(OptionConnectorKey optionConnectorInformation, int index)
        {
            ComboBox comboBox = new ComboBox();
            // The key in Tag is how OptionConnectors and SetValueToConnectorControl map a box back
            // to its connector.
            comboBox.Tag = optionConnectorInformation;
            var widthMargin = 30;
            // The list-only style limits the choice to the added items, which is why
            // OptionConnectors can cast SelectedItem to a board model.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Left = ComboboxLeft;
            comboBox.Top = Configuration.ControlTop + ConboboxHeight * index + Configuration.BetweenUpAndDownControlReach * index;

            foreach (var item in GetModelPatterns())
            {
                comboBox.Items.Add(item);
            }

            var maxTextWidth = 0;
            using (var graphics = comboBox.CreateGraphics())
            {
                foreach (var item in comboBox.Items)
                {
                    var itemString = item.ToString();
                    var textWidth = graphics.MeasureString(itemString, Font).ToSize().Width;
                    if (maxTextWidth < textWidth)
                    {
                        maxTextWidth = textWidth;
                    }
                }
                // The width is the widest item text plus a 30-pixel margin, so a widest text of
                // 120 gives 150.
                comboBox.Width = maxTextWidth + widthMargin;
            }
            // GetModelPatterns must return at least one item, because setting index 0 on an empty
            // item list throws.
            comboBox.SelectedIndex = 0;
            return comboBox;
        }

        /// <summary>
        /// This count must not exceed the size of the group that GetOptionConnectorKeys returns.
        /// </summary>
        protected abstract int GetConnectorCount();

        protected abstract OptionConnectorKeyGroup GetOptionConnectorKeys();

        protected abstract OptionConnectorBoardModel[] GetModelPatterns();
    }
}
