/*
 * Shows one device's name, localhost port, product model, firmware version and option connector
 * boards, and hands each change to the controller. The constructor fills the controls before it
 * subscribes to the combo boxes' SelectedIndexChanged events, so the initial filling sends nothing
 * back through those two handlers. ShowModel rebuilds the version list and the option connector
 * controls for the selected model. The option managers it creates are the shared state that
 * IfNeededSetOptionConnectors writes into and GetSelectedOptionConnectors reads from.
 */
using AlvaRix.Domain;
using BRIVIRIO.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PelviVo.Forms
{
    /// <summary>
    /// The configuration dialog: the device, its model and firmware, its option connector boards, the localhost port,
    /// the solution file and the browser page of the device settings.
    /// </summary>
    public partial class ConfigurationForm : Form
    {
        private IConfigurationController Controller { get; set; }
        private FirmwareList Firmwares { get; set; }
        private ConfigurationFormMessage Message { get; set; }
        /// <summary>
        /// Filled by LocateOptionConnectors and emptied on each model change; it stays empty for a
        /// model without option connectors, so nothing is set into it and no group is read from it.
        /// </summary>
        private List<OptionConnectorLabelAndComboboxPairManagerBase> OptionManagers { get; set; } = new List<OptionConnectorLabelAndComboboxPairManagerBase>();
        /// <summary>
        /// Layout values shared by the three option managers; LocateOptionConnectors also reads
        /// ControlLeft, BetweenInOutReach, ControlRight and ControlBottom from it.
        /// </summary>
        private readonly OptionConnectorLabelAndComboboxPairConfiguration OptionConfiguration = new OptionConnectorLabelAndComboboxPairConfiguration(16, 12, 6, 12, 12, 3, 50);

        public ConfigurationForm(IConfigurationController controller, FirmwareList firmwares, ConfigurationFormMessage message)
        {
            InitializeComponent();
            Controller = controller;
            Firmwares = firmwares;
            Message = message;
            Text = message.SystemName;

            var device = controller.GetDevice();
            nameTextBox.Text = device.Name;
            portNumericUpDown.Value = controller.GetLocalhostServerPort();
            modelComboBox.Items.AddRange(firmwares.GetProductModels().ToArray());
            modelComboBox.SelectedItem = device.ProductModel;
            ShowModel();
            // ShowModel has just selected the model's last version; it is replaced by the listed
            // version equal to the device's after VersionHelper.ConvertValue on both sides, and
            // kept when none matches.
            versionComboBox.SelectedItem = Firmwares.GetVersions(SelectedModel)
                .FirstOrDefault(s => VersionHelper.ConvertValue(s) == VersionHelper.ConvertValue(device.Version)) ?? SelectedVersion;
            // Must come after ShowModel, which creates the managers that take the values; a null
            // group leaves the controls as created.
            IfNeededSetOptionConnectors(controller.GetOptionConnectors());

            modelComboBox.SelectedIndexChanged += (sender, e) => ShowModel();
            // A model change normally raises this too, because ShowModel selects the new model's
            // last version, so the controller hears the new model with that version.
            versionComboBox.SelectedIndexChanged += (sender, e) => Controller.ChangeTargetFirmwareOfDevice(SelectedModel, SelectedVersion);
        }

        private string SelectedModel => (string)modelComboBox.SelectedItem;

        private string SelectedVersion => (string)versionComboBox.SelectedItem;

        private void ShowModel()
        {
            versionComboBox.Items.Clear();
            versionComboBox.Items.AddRange(Firmwares.GetVersions(SelectedModel).ToArray());
            // The last listed version is chosen; with an empty list this is -1, so nothing is
            // selected and SelectedVersion is null.
            versionComboBox.SelectedIndex = versionComboBox.Items.Count - 1;
            LocateOptionConnectors();
        }

        private void LocateOptionConnectors()
        {
            // Clearing first keeps the previous model's controls and managers from staying beside
            // the new ones.
            optionGroupBox.Controls.Clear();
            OptionManagers.Clear();
            var connectors = Controller.GetOptionConnectorInformationGroup(SelectedModel);
            optionGroupBox.Visible = !connectors.IsNothing;
            // A model without option connectors hides the box and creates no managers.
            if (connectors.IsNothing) return;

            var patterns = Controller.GetOptionPatternInformationGroup(SelectedModel);
            var input = new InputOptionConnectorLabelAndComboboxPairManager(OptionConfiguration.ControlLeft, connectors, patterns, OptionConfiguration);
            input.LocateLabelAndCombobox(optionGroupBox);
            // Each manager starts right of everything already in the box, at ControlsMaxRight plus
            // BetweenInOutReach, so the input, output and audio columns run left to right in this
            // order.
            var output = new OutputOptionConnectorLabelAndComboboxPairManager(optionGroupBox.ControlsMaxRight() + OptionConfiguration.BetweenInOutReach, connectors, patterns, OptionConfiguration);
            output.LocateLabelAndCombobox(optionGroupBox);
            var audio = new AudioOptionConnectorLabelAndComboboxPairManager(optionGroupBox.ControlsMaxRight() + OptionConfiguration.BetweenInOutReach, connectors, patterns, OptionConfiguration);
            audio.LocateLabelAndCombobox(optionGroupBox);
            OptionManagers.AddRange(new OptionConnectorLabelAndComboboxPairManagerBase[] { input, output, audio });
            // The width only grows to fit, never shrinks; the height always fits the lowest
            // control.
            optionGroupBox.Width = Math.Max(optionGroupBox.Width, optionGroupBox.ControlsMaxRight() + OptionConfiguration.ControlRight);
            optionGroupBox.Height = optionGroupBox.ControlsMaxBottom() + OptionConfiguration.ControlBottom;
        }

        private void IfNeededSetOptionConnectors(OptionConnectorGroup optionConnectors)
        {
            if (optionConnectors == null) return;
            foreach (var manager in OptionManagers)
            {
                manager.SetValueToConnectorControl(optionConnectors);
            }
        }

        private OptionConnectorGroup GetSelectedOptionConnectors()
        {
            // Managers without connectors are skipped and the rest are joined in manager order; no
            // connectors at all gives null rather than an empty group.
            var optionConnectors = OptionManagers.Where(s => s.OptionConnectors != null).SelectMany(s => s.OptionConnectors).ToList();
            return optionConnectors.Any() ? new OptionConnectorGroup(optionConnectors) : null;
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            Controller.ChangeNameOfDevice(nameTextBox.Text);
        }

        private void PortNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Controller.ChangePortOfLocalhost(portNumericUpDown.Value);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            // The controller decides which of the two callbacks runs: the completion message or
            // the error message.
            Controller.LoadFileOfDevice(
                () => MessageBox.Show(Message.CompleteLoadFileMessage, Message.SystemName),
                () => MessageBox.Show(Message.ErrorLoadFileMessage, Message.SystemName));
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Controller.SaveFileOfDevice(
                () => MessageBox.Show(Message.CompleteSaveFileMessage, Message.SystemName),
                () => MessageBox.Show(Message.ErrorSaveFileMessage, Message.SystemName));
        }

        private void BrowserButton_Click(object sender, EventArgs e)
        {
            // The option connectors sent are those chosen in the controls, or null when there are
            // none.
            Controller.OpenBrowserForDeviceSettings(SelectedModel, SelectedVersion, GetSelectedOptionConnectors());
        }

        private void StartServerButton_Click(object sender, EventArgs e)
        {
            Controller.StartServer();
        }
    }
}
