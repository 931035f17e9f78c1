/*
 * A prompt that asks twice for the password protecting an exported entry. It refuses to close with
 * OK until the password is non-empty and matches its confirmation. The title shows the export
 * type, and subclasses reach the confirmation box through ConfirmPasswordTextBox to lay out extra
 * controls.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password that protects an exported entry, twice. OK needs a password that
    /// matches its confirmation.
    /// </summary>
    public class FrmExportSingleConnection : FrmPromptBase
    {
        private PasswordTextBox txtConfirmPassword;
        private PasswordTextBox txtPassword;

        public FrmExportSingleConnection(ConnectionExportType connectionExportType)
        {
            // The export type appears in the title through its ToString.
            Text = string.Format("Export ({0})", connectionExportType);
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        /// <summary>
        /// Exposed so a subclass can position its own controls relative to the confirmation box.
        /// </summary>
        protected PasswordTextBox ConfirmPasswordTextBox
        {
            get { return this.txtConfirmPassword; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.txtConfirmPassword = AddPasswordField("txtConfirmPassword", "Confirm password");
            Name = GetType().Name;
        }

        /// <summary>
        /// Validation runs only when closing with OK. Any other result, such as Cancel, closes
        /// without checks.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // An empty password is caught first. The dialog shows an error, moves focus to the
            // password box, and stays open because e.Cancel is set.
            if (string.IsNullOrEmpty(this.txtPassword.Password))
            {
                UIManager.ShowErrorMessage(MsgResources.ThePasswordIsRequired);
                this.txtPassword.Focus();
                e.Cancel = true;
            }
            else if (this.txtPassword.Password != this.txtConfirmPassword.Password)
            {
                UIManager.ShowErrorMessage(MsgResources.TheConfirmationPasswordDoesNotMatch);
                this.txtConfirmPassword.Focus();
                e.Cancel = true;
            }
        }
    }
}
