/*
 * Dialog asking for a shared passphrase twice; OK is enabled only while both entries match, and
 * Passphrase returns the first entry.
 */
using System;
namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSecurityProviderSharePassword : FrmBorder
    {
        public string Passphrase { get { return this.txtPassphrase.Password; } }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        private void txtPassphrase_TextChanged(object sender, System.EventArgs e)
        {
            this.butOk.Enabled = this.txtPassphrase.Password == this.txtPassphrase2.Password;
        }
    }
}
