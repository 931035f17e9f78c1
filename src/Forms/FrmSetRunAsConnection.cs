/*
 * Copies an entry's run-as settings into the controls and back: LoadConnectionInControls fills the
 * controls, and SaveConnectionFromControls writes a copy back onto the entry. Which controls are
 * enabled follows the chosen source, so changing the source or the prompt box re-runs
 * SetControlStates. The chosen credential entry is kept by ID in a field, while its text box shows
 * only the entry's name; both are set through SetCredential, from loading or from the browse
 * picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the account an entry runs as: none, custom credentials (or a prompt), my default
    /// ones, the current session's, or a credential entry of the repository.
    /// </summary>
    public class FrmSetRunAsConnection : FrmBase
    {
        #region Fields

        private ComboBox cbCredentialSource;
        private CheckBox chkPromptForCredentials;
        /// <summary>
        /// The ID that is saved; txtCredential only shows the matching name.
        /// </summary>
        private string credentialConnectionID;
        private TableLayoutPanel table;
        private TextBox txtCredential;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion

        #region Methods

        public void LoadConnectionInControls(Connection connection)
        {
            // An entry without run-as settings loads the defaults of a new RunAsConnection.
            RunAsConnection runAs = connection.RunAsConnection ?? new RunAsConnection();
            Combo.SetValue(this.cbCredentialSource, runAs.CredentialSource);
            this.txtUserName.Text = runAs.UserName;
            this.txtDomain.Text = runAs.Domain;
            this.txtPassword.Text = runAs.Password;
            this.chkPromptForCredentials.Checked = runAs.PromptForCredentials;
            this.SetCredential(runAs.CredentialConnectionID);
            this.SetControlStates();
        }

        public void SaveConnectionFromControls(Connection connection)
        {
            // Working on a clone keeps the other settings of the existing object and leaves that
            // object unchanged until the final assignment.
            RunAsConnection runAs = connection.RunAsConnection == null ? new RunAsConnection() : connection.RunAsConnection.Clone();
            runAs.CredentialSource = Combo.GetValue<RunAsCredentialSource>(this.cbCredentialSource);
            // User name and domain are trimmed; the password is kept as typed.
            runAs.UserName = this.txtUserName.Text.Trim();
            runAs.Domain = this.txtDomain.Text.Trim();
            runAs.Password = this.txtPassword.Password;
            runAs.PromptForCredentials = this.chkPromptForCredentials.Checked;
            // When no credential is chosen, an empty string is stored, not null.
            runAs.CredentialConnectionID = this.credentialConnectionID ?? string.Empty;
            connection.RunAsConnection = runAs;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.table = new TableLayoutPanel();
            this.cbCredentialSource = new ComboBox();
            this.txtUserName = new TextBox();
            this.txtDomain = new TextBox();
            this.txtPassword = new PasswordTextBox();
            this.chkPromptForCredentials = new CheckBox();
            this.txtCredential = new TextBox();
            Button butBrowse = new Button();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(8);
            this.cbCredentialSource.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.Load(this.cbCredentialSource, RunAsCredentialSource.None);
            this.cbCredentialSource.SelectedIndexChanged += (sender, e) => this.SetControlStates();
            this.chkPromptForCredentials.Text = "Prompt for credentials";
            this.chkPromptForCredentials.CheckedChanged += (sender, e) => this.SetControlStates();
            this.txtCredential.ReadOnly = true;
            butBrowse.Size = new Size(28, 23);
            butBrowse.Text = "...";
            butBrowse.Click += this.butBrowse_Click;
            this.AddRow("Credentials", this.cbCredentialSource);
            this.AddRow("User name", this.txtUserName);
            this.AddRow("Domain", this.txtDomain);
            this.AddRow("Password", this.txtPassword);
            this.AddRow(null, this.chkPromptForCredentials);
            this.AddRow("Credential entry", this.txtCredential);
            this.table.Controls.Add(butBrowse, 2, this.table.RowCount - 1);

            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(256, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(337, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(424, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(424, 240);
            this.Controls.Add(this.table);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetRunAsConnection";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Run As";
        }

        /// <summary>
        /// The post-increment gives the old count as the new row's index: the first call uses row 0
        /// and leaves RowCount at 1. A null label leaves column 0 empty.
        /// </summary>
        private void AddRow(string label, Control control)
        {
            int row = this.table.RowCount++;
            this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (label != null)
            {
                this.table.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = label }, 0, row);
            }

            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.table.Controls.Add(control, 1, row);
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (FrmSelectCredential frm = new FrmSelectCredential())
            {
                frm.LoadConnectionList(ConnectionManager.Credentials, this.credentialConnectionID, null, ConnectionContent.Credential);
                // Only OK with a selected item changes the credential; cancelling keeps the
                // previous one.
                if (frm.ShowDialog(this) == DialogResult.OK && frm.CurrentItem != null)
                {
                    this.SetCredential(frm.CurrentItem.ID.ToString());
                }
            }
        }

        private void SetControlStates()
        {
            RunAsCredentialSource source = Combo.GetValue<RunAsCredentialSource>(this.cbCredentialSource);
            bool custom = source == RunAsCredentialSource.Custom;
            this.chkPromptForCredentials.Enabled = custom;
            // For example, with Custom and the prompt box checked, the box stays enabled but user
            // name, domain and password are disabled.
            this.txtUserName.Enabled = custom && !this.chkPromptForCredentials.Checked;
            this.txtDomain.Enabled = this.txtUserName.Enabled;
            this.txtPassword.Enabled = this.txtUserName.Enabled;
            // Finds the browse button by its cell, column 2 of the last row, so the credential
            // entry row must stay the last row added.
            this.table.GetControlFromPosition(2, this.table.RowCount - 1).Enabled = source == RunAsCredentialSource.CredentialRepository;
        }

        private void SetCredential(string connectionID)
        {
            this.credentialConnectionID = connectionID;
            Connection credential = string.IsNullOrEmpty(connectionID) ? null : ConnectionManager.FindConnection(connectionID);
            // Shows an empty name when the ID is empty or no entry is found for it.
            this.txtCredential.Text = credential == null ? string.Empty : credential.Name;
        }

        #endregion
    }
}
