/*
 * Prompt with one masked password row whose text is handed out as a SecureString. An extra Force
 * clear button, hidden until IsForceClearVisible is set, closes the dialog with DialogResult.Abort
 * instead of OK or Cancel.
 */
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of the offline copy of the data source; Force clear (when shown)
    /// lets the user discard the offline copy.
    /// </summary>
    public class FrmOfflinePassword : FrmPromptBase
    {
        private Button butForceClear;
        private PasswordTextBox txtPassword;

        [DefaultValue(false)]
        public bool IsForceClearVisible
        {
            get { return this.butForceClear.Visible; }
            set { this.butForceClear.Visible = value; }
        }

        public SecureString Password
        {
            // Each read builds a new SecureString from the current text.
            get { return this.txtPassword.Password.ToSecureString(); }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");

            this.butForceClear = new Button();
            this.butForceClear.DialogResult = DialogResult.Abort;
            this.butForceClear.Location = new System.Drawing.Point(12, ClientSize.Height - 32);
            this.butForceClear.Name = "butForceClear";
            this.butForceClear.Size = new System.Drawing.Size(100, 23);
            this.butForceClear.Text = "Force clear";
            this.butForceClear.Visible = false;
            Controls.Add(this.butForceClear);
            this.butForceClear.BringToFront();

            Name = "FrmOfflinePassword";
            Text = "Offline password";
        }
    }
}
