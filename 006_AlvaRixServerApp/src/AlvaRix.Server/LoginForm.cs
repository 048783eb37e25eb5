using System.Windows.Forms;

namespace AlvaRix.Server;

/// <summary>
/// Asks the user ID and password of a device that wants a login.
/// </summary>
public partial class LoginForm : Form
{
    public string UserID => userIDTextBox.Text;

    /// <summary>
    /// The typed text; UseSystemPasswordChar only masks it on screen.
    /// </summary>
    public string Password => passwordTextBox.Text;

    public LoginForm()
    {
        InitializeComponent();
    }
}
