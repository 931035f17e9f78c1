/*
 * Shows a contact's user name, domain and password in three fields. When the dialog closes with OK
 * outside view mode, it copies the field values back into the CredentialInfo it was given. The
 * constructor writes into the text boxes, so they must already have been created by
 * DoInitializeComponent before its body runs.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the user name, domain and password of a contact. OK writes them back into the
    /// given credentials; in view mode the fields are read only and nothing is written.
    /// </summary>
    public class FrmContactCredentials : FrmPromptBase
    {
        /// <summary>
        /// This is the caller's object, changed in place on OK rather than replaced.
        /// </summary>
        private readonly CredentialInfo credentialInfo;
        private readonly bool isViewMode;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        public FrmContactCredentials(CredentialInfo credentialInfo, bool isViewMode)
        {
            this.credentialInfo = credentialInfo;
            this.isViewMode = isViewMode;
            this.txtUserName.Text = credentialInfo.UserName;
            this.txtDomain.Text = credentialInfo.Domain;
            this.txtPassword.Text = credentialInfo.Password;
            this.txtUserName.ReadOnly = isViewMode;
            this.txtDomain.ReadOnly = isViewMode;
            this.txtPassword.ReadOnly = isViewMode;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtDomain = AddTextField("txtDomain", "Domain");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmContactCredentials";
            Text = "Contact Credentials";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Any result other than OK leaves the credentials untouched, and in view mode OK
            // writes nothing either.
            if (DialogResult == DialogResult.OK && !this.isViewMode)
            {
                this.credentialInfo.UserName = this.txtUserName.Text;
                this.credentialInfo.Domain = this.txtDomain.Text;
                // The password is read back through the Password property, while the constructor
                // filled the box through Text.
                this.credentialInfo.Password = this.txtPassword.Password;
            }
        }
    }
}
