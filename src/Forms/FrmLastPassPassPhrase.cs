/*
 * Prompt for a LastPass passphrase with one masked field, whose window title names the account
 * when one is given.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the passphrase of a LastPass account.
    /// </summary>
    public class FrmLastPassPassPhrase : FrmPromptBase
    {
        private PasswordTextBox txtPassphrase;

        public FrmLastPassPassPhrase(string accountName)
        {
            // A null or empty account name leaves the title as just "LastPass"; for example,
            // "work" gives "LastPass - work".
            Text = string.IsNullOrEmpty(accountName) ? "LastPass" : "LastPass - " + accountName;
        }

        public string Passphrase
        {
            get { return this.txtPassphrase.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassphrase = AddPasswordField("txtPassphrase", "Passphrase");
            Name = "FrmLastPassPassPhrase";
        }
    }
}
