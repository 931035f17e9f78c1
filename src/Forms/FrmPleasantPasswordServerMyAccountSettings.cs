/*
 * Prompt for the four account fields. The constructor fills them from the given settings object,
 * or from DataSourceManager.UserSettings when it is null. Closing with OK checks the port and
 * writes the fields back into that same object. It saves through
 * DataSourceManager.SaveUserSettings only in the null case.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the current user's Pleasant Password Server account (URL, port, user name, password).
    /// Without settings given, the data source user settings are edited and saved.
    /// </summary>
    public class FrmPleasantPasswordServerMyAccountSettings : FrmPromptBase
    {
        private readonly DataSourceUserSettings settings;
        private PasswordTextBox txtPassword;
        private TextBox txtPort;
        private TextBox txtUserName;
        private TextBox txtWebUrl;

        public FrmPleasantPasswordServerMyAccountSettings(DataSourceUserSettings settings)
        {
            this.settings = settings;
            // This relies on DoInitializeComponent having created the text boxes before this body
            // runs.
            DataSourceUserSettings current = this.Settings;
            this.txtWebUrl.Text = current.PleasantPasswordServerWebUrl;
            this.txtPort.Text = current.PleasantPasswordServerPort.ToString();
            this.txtUserName.Text = current.PleasantPasswordServerUserName;
            this.txtPassword.Text = current.PleasantPasswordServerPassword;
        }

        private DataSourceUserSettings Settings
        {
            // Read again on each use, so a null settings field always means the shared user
            // settings.
            get { return this.settings ?? DataSourceManager.UserSettings; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtWebUrl = AddTextField("txtWebUrl", "URL");
            this.txtPort = AddTextField("txtPort", "Port");
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmPleasantPasswordServerMyAccountSettings";
            Text = "Pleasant Password Server - My Account Settings";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            decimal port;
            // The port is parsed as a decimal, so "8080" passes, while "0", "65536" or "abc" show
            // the message and keep the dialog open.
            if (!decimal.TryParse(this.txtPort.Text.Trim(), out port) || port < 1 || port > 65535)
            {
                UIManager.ShowValidationMessage("The port is invalid.", this.txtPort);
                e.Cancel = true;
                return;
            }

            DataSourceUserSettings current = this.Settings;
            current.PleasantPasswordServerWebUrl = this.txtWebUrl.Text.Trim();
            current.PleasantPasswordServerPort = port;
            current.PleasantPasswordServerUserName = this.txtUserName.Text.Trim();
            current.PleasantPasswordServerPassword = this.txtPassword.Password;
            // A settings object passed in is only updated in place; saving it is left to whoever
            // supplied it.
            if (this.settings == null)
            {
                DataSourceManager.SaveUserSettings();
            }
        }
    }
}
