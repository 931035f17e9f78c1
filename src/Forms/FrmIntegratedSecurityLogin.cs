using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Unlocks the application with a Windows account: the dialog closes with OK only once the
    /// user name and password are validated by the machine or the domain.
    /// </summary>
    public class FrmIntegratedSecurityLogin : FrmPromptBase
    {
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.txtUserName.Text = Environment.UserName;
            Name = "FrmIntegratedSecurityLogin";
            Text = "Windows Login";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult == DialogResult.OK && !LockManager.ValidateIntegratedSecurity(this.txtUserName.Text, this.txtPassword.Password))
            {
                UIManager.ShowErrorMessage("Invalid user name or password.");
                this.txtPassword.Focus();
                e.Cancel = true;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtPassword.Focus();
        }
    }
}
