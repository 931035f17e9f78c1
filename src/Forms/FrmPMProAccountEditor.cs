/*
 * Dialog for one token entry. LoadPMProTokent fills the three fields, or starts a blank token on
 * this machine's name when given null, and closing with OK validates the input and writes it back
 * into that same PmProToken object. For new entries the caller's ListView is scanned so that no
 * item tagged with a token has the same user name and workstation. When renewToken is set, the
 * user name and workstation boxes are read-only.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits one saved vault token (user name, workstation, token). A new token may not repeat the
    /// user name and workstation of one already in the caller's list; when a token is renewed only
    /// the token itself can be changed.
    /// </summary>
    public class FrmPMProAccountEditor : FrmPromptBase
    {
        private readonly bool isNew;
        private readonly ListView listView;
        private PasswordTextBox txtToken;
        private TextBox txtUserName;
        private TextBox txtWorkstation;

        public FrmPMProAccountEditor(ListView listView, bool isNew, bool renewToken)
        {
            this.listView = listView;
            this.isNew = isNew;
            // This relies on DoInitializeComponent having created the text boxes before this body
            // runs.
            this.txtUserName.ReadOnly = renewToken;
            this.txtWorkstation.ReadOnly = renewToken;
        }

        public PMProToken PmProToken { get; private set; }

        public void LoadPMProTokent(PMProToken token)
        {
            // Call this before the dialog closes with OK, because OnFormClosing writes into
            // PmProToken.
            this.PmProToken = token ?? new PMProToken { Workstation = Environment.MachineName };
            this.txtUserName.Text = this.PmProToken.UserName;
            this.txtWorkstation.Text = this.PmProToken.Workstation;
            this.txtToken.Text = this.PmProToken.Token;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtWorkstation = AddTextField("txtWorkstation", "Workstation");
            this.txtToken = AddPasswordField("txtToken", "Token");
            Name = "FrmPMProAccountEditor";
            Text = "Account";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            string userName = this.txtUserName.Text.Trim();
            string workstation = this.txtWorkstation.Text.Trim();
            // Setting e.Cancel keeps the dialog open for correction; the workstation may be left
            // empty.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(this.txtToken.Password))
            {
                UIManager.ShowValidationMessage("The user name and the token are required.", this.txtUserName);
                e.Cancel = true;
                return;
            }

            // Values are compared trimmed and ignoring case: a new "Admin" on "PC1" is refused if
            // an item already holds "admin" on "pc1".
            if (this.isNew && this.listView != null)
            {
                foreach (ListViewItem item in this.listView.Items)
                {
                    PMProToken existing = item.Tag as PMProToken;
                    if (existing != null && string.Equals(existing.UserName, userName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(existing.Workstation, workstation, StringComparison.OrdinalIgnoreCase))
                    {
                        UIManager.ShowValidationMessage("This user name already has a token on this workstation.", this.txtUserName);
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Fields are written only after every check has passed, so a cancelled close leaves
            // the token untouched.
            this.PmProToken.UserName = userName;
            this.PmProToken.Workstation = workstation;
            this.PmProToken.Token = this.txtToken.Password;
        }
    }
}
