/*
 * When the form loads, fetches the passwords of the entry's password list from the Passwordstate
 * REST API, using the entry's URL, optional port and API key, and fills a details list. Each row
 * carries a PasswordstateReader.Password as its tag and is preselected when its ID matches the
 * entry's stored password ID. CurrentPassword returns that tag for the selected row; Clear closes
 * with OK and no selection, so CurrentPassword is then null. A failed request is logged and shown,
 * leaving the list empty.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the passwords of the credential entry's Passwordstate password list (through the
    /// server's REST API and the entry's API key) and picks one.
    /// </summary>
    public class FrmSelectPasswordstatePasswordEntry : FrmBorder
    {
        #region Fields

        private readonly CredentialsConnection credential;
        private Button butClear;
        private ListViewXP lvPasswords;

        #endregion

        #region Constructors

        public FrmSelectPasswordstatePasswordEntry(CredentialsConnection credential)
        {
            this.credential = credential;
        }

        #endregion

        #region Properties

        public PasswordstateReader.Password CurrentPassword
        {
            // With MultiSelect off, Count is 0 or 1, so this is null only when nothing is
            // selected.
            get { return this.lvPasswords.SelectedItems.Count == 1 ? this.lvPasswords.SelectedItems[0].Tag as PasswordstateReader.Password : null; }
        }

        public bool ShowClear
        {
            get { return this.butClear.Visible; }
            set { this.butClear.Visible = value; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvPasswords = new ListViewXP();
            this.butClear = new Button();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lvPasswords.Dock = DockStyle.Fill;
            this.lvPasswords.FullRowSelect = true;
            this.lvPasswords.HideSelection = false;
            this.lvPasswords.MultiSelect = false;
            this.lvPasswords.View = View.Details;
            this.lvPasswords.Columns.Add("Title", 200);
            this.lvPasswords.Columns.Add("User name", 160);
            this.lvPasswords.Columns.Add("ID", 60);
            this.lvPasswords.DoubleClick += (sender, e) => this.DialogResult = DialogResult.OK;

            this.butClear.DialogResult = DialogResult.OK;
            this.butClear.Location = new Point(12, 8);
            this.butClear.Size = new Size(75, 23);
            this.butClear.Text = "Clear";
            this.butClear.Click += (sender, e) => this.lvPasswords.SelectedItems.Clear();
            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(356, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(437, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(this.butClear);
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(524, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(524, 360);
            this.Controls.Add(this.lvPasswords);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSelectPasswordstatePasswordEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Passwordstate";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PasswordResult[] results;
            try
            {
                using (new WaitCursor())
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers["APIKey"] = this.credential.PasswordstateAPIKey;
                    UriBuilder builder = new UriBuilder(this.credential.PasswordstateWebUrl.Trim());
                    // Zero or less keeps the URL's own port; with PasswordstatePort 9119 the
                    // request goes to port 9119 whatever the URL says.
                    if (this.credential.PasswordstatePort > 0)
                    {
                        builder.Port = this.credential.PasswordstatePort;
                    }

                    // Replaces any path in the configured URL; list ID 42 gives /api/passwords/42.
                    builder.Path = "/api/passwords/" + this.credential.PasswordstatePasswordListID;
                    // An HTTP error or a body that is not a JSON array throws here and is caught
                    // below.
                    results = JsonConvert.DeserializeObject<PasswordResult[]>(client.DownloadString(builder.Uri));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(ex.Message, false);
                return;
            }

            // A body of JSON null deserializes to null and yields an empty list.
            foreach (PasswordResult result in results ?? new PasswordResult[0])
            {
                ListViewItem item = new ListViewItem(result.Title);
                item.SubItems.Add(result.UserName);
                item.SubItems.Add(result.PasswordID.ToString());
                item.Tag = new PasswordstateReader.Password { PasswordID = result.PasswordID, Title = result.Title, Username = result.UserName, GenericField1 = result.GenericField1 };
                // MultiSelect is off, so at most one row ends up selected.
                item.Selected = result.PasswordID == this.credential.PasswordstatePasswordID;
                this.lvPasswords.Items.Add(item);
            }
        }

        #endregion

        #region Nested Types

        private class PasswordResult
        {
            public string GenericField1 { get; set; }

            public int PasswordID { get; set; }

            public string Title { get; set; }

            public string UserName { get; set; }
        }

        #endregion
    }
}
