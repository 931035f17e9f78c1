/*
 * Collects organization, domain, user name and password in a modal dialog, pre-filling the first
 * three from the caller. Only the password decides whether Open is enabled, and Open closes the
 * dialog with OK. The caller then reads Credential, which is built from whatever the four boxes
 * hold at that moment.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.CredentialResolverTypeDescriptors.Resolvers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSecretServerPassword : FrmBasePassword
    {
        public FrmSecretServerPassword()
        {
        }

        public FrmSecretServerPassword(string organization, string domain, string username)
        {
            InitializeComponent();

            // Runs before the pre-fill, but the pre-filled fields never affect Open's state, so
            // the order does not matter.
            SetControlStates();
            if (!string.IsNullOrEmpty(organization))
            {
                txtOrganization.Text = organization;
            }
            if (!string.IsNullOrEmpty(domain))
            {
                txtDomain.Text = domain;
            }
            if (!string.IsNullOrEmpty(username))
            {
                txtUserName.Text = username;
            }
        }

        private void FrmApplicationLogin_Shown(object sender, EventArgs e)
        {
            txtPassword.Focus();
        }

        private void SetControlStates()
        {
            // Reads the Password property of the password box, not its Text.
            butOpen.Enabled = !string.IsNullOrEmpty(txtPassword.Password);
        }

        /// <summary>
        /// The designer attaches this handler to the password box's TextChanged event.
        /// </summary>
        private void txtSafeCombination_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        public SecretServerCredential Credential
        {
            // A new credential is built on every read; empty organization, domain or user name are
            // passed through as empty strings.
            get { return new SecretServerCredential(txtOrganization.Text, txtDomain.Text, txtUserName.Text, txtPassword.Password); }
        }
    }
}
