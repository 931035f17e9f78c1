using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Password that locks the settings of a data source. To lock, the password is typed twice;
    /// in verify mode (to unlock) it must match the lock code.
    /// </summary>
    public class FrmLockDataSource : FrmPromptBase
    {
        private string lockCode;
        private PasswordTextBox txtPassword;
        private PasswordTextBox txtPasswordRepeat;

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        /// <summary>
        /// Asks the password of an existing lock, checked against its code (the MD5 of the password).
        /// </summary>
        public void SetVerifyMode(string lockUICode)
        {
            this.lockCode = lockUICode;
            this.txtPasswordRepeat.Enabled = false;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.txtPasswordRepeat = AddPasswordField("txtPasswordRepeat", "Confirm password");
            OkButton.Click += (sender, e) =>
            {
                if (this.lockCode != null)
                {
                    if (SecurityManager.CalculateMD5(this.txtPassword.Password) != this.lockCode)
                    {
                        UIManager.ShowWarningMessage(Properties.MsgResources.TheConfirmationPasswordDoesNotMatch);
                        CancelClose();
                    }
                }
                else if (string.IsNullOrEmpty(this.txtPassword.Password) || this.txtPassword.Password != this.txtPasswordRepeat.Password)
                {
                    UIManager.ShowWarningMessage(Properties.MsgResources.TheConfirmationPasswordDoesNotMatch);
                    CancelClose();
                }
            };
            Name = "FrmLockDataSource";
            Text = "Lock";
        }
    }
}
