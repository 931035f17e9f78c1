/*
 * Prefills a single user name field from the data source user settings and, only when the dialog
 * closes with OK, writes back the trimmed text and saves the user settings; any other close
 * discards the edit.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the current user's Secret Server user name, kept in the data source user settings.
    /// </summary>
    public class FrmSecretServerMyAccountSettings : FrmPromptBase
    {
        private TextBox txtUserName;

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtUserName.Text = DataSourceManager.UserSettings.SecretServerUsername;
            Name = "FrmSecretServerMyAccountSettings";
            Text = "Secret Server - My Account Settings";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                DataSourceManager.UserSettings.SecretServerUsername = this.txtUserName.Text.Trim();
                DataSourceManager.SaveUserSettings();
            }
        }
    }
}
