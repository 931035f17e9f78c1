/*
 * Three masked fields for the current, new and confirmed password; closing with OK checks them and
 * keeps the dialog open on any failure.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Changes the password of the user logged on the data source. The dialog closes with OK
    /// only once the data source has accepted the change.
    /// </summary>
    public class FrmChangePassword : FrmPromptBase
    {
        private PasswordTextBox txtConfirmPassword;
        private PasswordTextBox txtNewPassword;
        private PasswordTextBox txtOldPassword;

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtOldPassword = AddPasswordField("txtOldPassword", "Current password");
            this.txtNewPassword = AddPasswordField("txtNewPassword", "New password");
            this.txtConfirmPassword = AddPasswordField("txtConfirmPassword", "Confirm password");
            Name = "FrmChangePassword";
            Text = "Change Password";
        }

        /// <summary>
        /// Checks run only when the dialog closes with OK; any other close skips them and never
        /// calls the data source.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // The match is checked before the data source is called, so a mistyped confirmation
            // never reaches ChangePassword.
            if (this.txtNewPassword.Password != this.txtConfirmPassword.Password)
            {
                UIManager.ShowErrorMessage(MsgResources.TheConfirmationPasswordDoesNotMatch);
                this.txtConfirmPassword.Focus();
                e.Cancel = true;
                return;
            }

            // When the data source refuses, focus goes back to the current password and e.Cancel
            // keeps the dialog open for another try.
            if (!SecurityManager.ChangePassword(this.txtOldPassword.Password, this.txtNewPassword.Password))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToChangeTheUserPassword);
                this.txtOldPassword.Focus();
                e.Cancel = true;
            }
        }
    }
}
