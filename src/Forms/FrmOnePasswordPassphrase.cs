/*
 * Prompt with a single masked passphrase row: the constructor puts the given database name in the
 * title, and Passphrase returns the typed text as a plain string.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the master passphrase of a 1Password keychain.
    /// </summary>
    public class FrmOnePasswordPassphrase : FrmPromptBase
    {
        private PasswordTextBox txtPassphrase;

        public FrmOnePasswordPassphrase(string databaseName)
        {
            Text = "1Password - " + databaseName;
        }

        public string Passphrase
        {
            get { return this.txtPassphrase.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassphrase = AddPasswordField("txtPassphrase", "Passphrase");
            Name = "FrmOnePasswordPassphrase";
        }
    }
}
