namespace PelviVo.Forms
{
    partial class ConfigurationForm
    {
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Button renameButton;
        private System.Windows.Forms.Label modelLabel;
        private System.Windows.Forms.ComboBox modelComboBox;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.GroupBox optionGroupBox;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button browserButton;
        private System.Windows.Forms.Button startServerButton;

        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.renameButton = new System.Windows.Forms.Button();
            this.modelLabel = new System.Windows.Forms.Label();
            this.modelComboBox = new System.Windows.Forms.ComboBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.optionGroupBox = new System.Windows.Forms.GroupBox();
            this.openButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.browserButton = new System.Windows.Forms.Button();
            this.startServerButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel / nameTextBox / renameButton
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Text = "Device name:";
            this.nameTextBox.Location = new System.Drawing.Point(120, 12);
            this.nameTextBox.Size = new System.Drawing.Size(200, 23);
            this.renameButton.Location = new System.Drawing.Point(330, 11);
            this.renameButton.Size = new System.Drawing.Size(90, 25);
            this.renameButton.Text = "Rename";
            this.renameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // modelLabel / modelComboBox / versionLabel / versionComboBox
            // 
            this.modelLabel.AutoSize = true;
            this.modelLabel.Location = new System.Drawing.Point(12, 47);
            this.modelLabel.Text = "Model:";
            this.modelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modelComboBox.Location = new System.Drawing.Point(120, 44);
            this.modelComboBox.Size = new System.Drawing.Size(200, 23);
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(12, 79);
            this.versionLabel.Text = "Firmware:";
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.Location = new System.Drawing.Point(120, 76);
            this.versionComboBox.Size = new System.Drawing.Size(200, 23);
            // 
            // portLabel / portNumericUpDown
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(12, 111);
            this.portLabel.Text = "Localhost port:";
            this.portNumericUpDown.Location = new System.Drawing.Point(120, 108);
            this.portNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.portNumericUpDown.Size = new System.Drawing.Size(100, 23);
            this.portNumericUpDown.ValueChanged += new System.EventHandler(this.PortNumericUpDown_ValueChanged);
            // 
            // optionGroupBox
            // 
            this.optionGroupBox.Location = new System.Drawing.Point(12, 140);
            this.optionGroupBox.Size = new System.Drawing.Size(408, 60);
            this.optionGroupBox.Text = "Option connectors";
            // 
            // buttons
            // 
            this.openButton.Location = new System.Drawing.Point(440, 11);
            this.openButton.Size = new System.Drawing.Size(140, 25);
            this.openButton.Text = "Open file...";
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            this.saveButton.Location = new System.Drawing.Point(440, 43);
            this.saveButton.Size = new System.Drawing.Size(140, 25);
            this.saveButton.Text = "Save file...";
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            this.browserButton.Location = new System.Drawing.Point(440, 75);
            this.browserButton.Size = new System.Drawing.Size(140, 25);
            this.browserButton.Text = "Open in browser";
            this.browserButton.Click += new System.EventHandler(this.BrowserButton_Click);
            this.startServerButton.Location = new System.Drawing.Point(440, 107);
            this.startServerButton.Size = new System.Drawing.Size(140, 25);
            this.startServerButton.Text = "Start server";
            this.startServerButton.Click += new System.EventHandler(this.StartServerButton_Click);
            // 
            // ConfigurationForm
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(600, 220);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.nameLabel, this.nameTextBox, this.renameButton, this.modelLabel, this.modelComboBox,
                this.versionLabel, this.versionComboBox, this.portLabel, this.portNumericUpDown, this.optionGroupBox,
                this.openButton, this.saveButton, this.browserButton, this.startServerButton });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConfigurationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
