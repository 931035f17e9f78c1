/*
 * Adds a single password field through FrmPromptBase and exposes its text as Password.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of an SQLite data source.
    /// </summary>
    public class FrmSQLitePassword : FrmPromptBase
    {
        private PasswordTextBox txtPassword;

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmSQLitePassword";
            Text = "Password";
        }
    }
}
