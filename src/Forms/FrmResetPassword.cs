/*
 * Adds two password fields through FrmPromptBase and exposes the first as NewPassword.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for a user's new password, entered twice.
    /// </summary>
    public class FrmResetPassword : FrmPromptBase
    {
        private PasswordTextBox txtConfirmPassword;
        private PasswordTextBox txtNewPassword;

        public string NewPassword
        {
            get { return this.txtNewPassword.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtNewPassword = AddPasswordField("txtNewPassword", "New password");
            this.txtConfirmPassword = AddPasswordField("txtConfirmPassword", "Confirm password");
            Name = "FrmResetPassword";
            Text = "Reset Password";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only an OK close is checked; Cancel closes without comparing. On a mismatch the
            // message points at the confirm field and the close is cancelled, so the dialog stays
            // open with both entries kept.
            if (DialogResult == DialogResult.OK && this.txtNewPassword.Password != this.txtConfirmPassword.Password)
            {
                UIManager.ShowValidationMessage("The passwords do not match.", this.txtConfirmPassword);
                e.Cancel = true;
            }
        }
    }
}
