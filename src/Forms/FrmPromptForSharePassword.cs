/*
 * Prompt with a single masked row whose typed passphrase is returned by Passphrase as a plain
 * string.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the shared passphrase that protects the data source.
    /// </summary>
    public class FrmPromptForSharePassword : FrmPromptBase
    {
        private PasswordTextBox txtPassphrase;

        public string Passphrase
        {
            get { return this.txtPassphrase.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassphrase = AddPasswordField("txtPassphrase", "Passphrase");
            Name = "FrmPromptForSharePassword";
            Text = "Shared Passphrase";
        }
    }
}
