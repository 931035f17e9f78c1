/*
 * Adds two password fields. A handler on the OK button compares them and, on a mismatch, warns and
 * calls CancelClose so the dialog stays open.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Sets (or changes) the password of an SQLite data source: the new password is typed twice
    /// and must match.
    /// </summary>
    public class FrmSQLiteDataSourceManagePassword : FrmPromptBase
    {
        private PasswordTextBox txtPassword;
        private PasswordTextBox txtPasswordRepeat;

        public FrmSQLiteDataSourceManagePassword(bool changePassword)
        {
            // The flag only picks the window title.
            Text = changePassword ? "Change password" : "Set password";
        }

        public System.Security.SecureString Password
        {
            // A new SecureString is built from the first field on every read.
            get { return Daldevel.Utils.StringUtils.ToSecureString(this.txtPassword.Password); }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.txtPasswordRepeat = AddPasswordField("txtPasswordRepeat", "Confirm password");
            OkButton.Click += (sender, e) =>
            {
                if (this.txtPassword.Password != this.txtPasswordRepeat.Password)
                {
                    UIManager.ShowWarningMessage(Properties.MsgResources.TheConfirmationPasswordDoesNotMatch);
                    CancelClose();
                }
            };
            Name = "FrmSQLiteDataSourceManagePassword";
        }
    }
}
