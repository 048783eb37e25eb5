namespace AlvaRix.Server;

partial class LoginForm
{
    private System.Windows.Forms.Label userIDLabel;
    private System.Windows.Forms.TextBox userIDTextBox;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Button okButton;

    private void InitializeComponent()
    {
        this.userIDLabel = new System.Windows.Forms.Label();
        this.userIDTextBox = new System.Windows.Forms.TextBox();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.okButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.userIDLabel.AutoSize = true;
        this.userIDLabel.Location = new System.Drawing.Point(12, 15);
        this.userIDLabel.Text = "User ID:";
        this.userIDTextBox.Location = new System.Drawing.Point(90, 12);
        this.userIDTextBox.Size = new System.Drawing.Size(180, 23);
        this.passwordLabel.AutoSize = true;
        this.passwordLabel.Location = new System.Drawing.Point(12, 47);
        this.passwordLabel.Text = "Password:";
        this.passwordTextBox.Location = new System.Drawing.Point(90, 44);
        this.passwordTextBox.Size = new System.Drawing.Size(180, 23);
        this.passwordTextBox.UseSystemPasswordChar = true;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(195, 76);
        this.okButton.Size = new System.Drawing.Size(75, 25);
        this.okButton.Text = "OK";
        this.AcceptButton = this.okButton;
        this.ClientSize = new System.Drawing.Size(284, 113);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.userIDLabel, this.userIDTextBox, this.passwordLabel, this.passwordTextBox, this.okButton });
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LoginForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Login";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
