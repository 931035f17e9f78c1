/*
 * The two fields are built through the prompt base class and exposed as properties; the login name
 * can be preset, while the password can only be read back.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the user name and password used to browse the Active Directory console.
    /// </summary>
    public class FrmActiveDirectoryConsoleLogin : FrmPromptBase
    {
        private TextBox txtLoginName;
        private PasswordTextBox txtPassword;

        public string LoginName
        {
            get { return this.txtLoginName.Text; }
            set { this.txtLoginName.Text = value; }
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtLoginName = AddTextField("txtLoginName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmActiveDirectoryConsoleLogin";
            Text = "Active Directory Login";
        }

        /// <summary>
        /// When a login name was preset before showing, focus moves to the password so only that
        /// needs typing.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            if (this.txtLoginName.TextLength > 0)
            {
                this.txtPassword.Focus();
            }
        }
    }
}
