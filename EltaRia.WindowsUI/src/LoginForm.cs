using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Asks for a user name and password and logs the user in through EltaRiaPrincipal. OK closes
    /// the form whether or not the login succeeded; the caller reads the outcome from the current
    /// principal.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            using (new ApplicationBusy("Verifying credentials..."))
            {
                EltaRiaPrincipal.Login(usernameTextBox.Text, passwordTextBox.Text);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
