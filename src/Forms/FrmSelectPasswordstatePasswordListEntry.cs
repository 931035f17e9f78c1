/*
 * When the form loads, fetches the password lists the Passwordstate REST API returns for the
 * entry's URL, optional port and API key, and shows name, tree path and ID in a details list. Each
 * row's tag is the deserialized PasswordList, and the row matching the entry's stored list ID
 * starts selected. CurrentPasswordList returns the selected tag, or null after Clear, which closes
 * with OK and an empty selection. Request or parse failures are logged and shown and leave the
 * list empty.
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
    /// Lists the password lists of the credential entry's Passwordstate server (through the
    /// server's REST API and the entry's API key) and picks one.
    /// </summary>
    public class FrmSelectPasswordstatePasswordListEntry : FrmBorder
    {
        #region Fields

        private readonly CredentialsConnection credential;
        private Button butClear;
        private ListViewXP lvPasswordLists;

        #endregion

        #region Constructors

        public FrmSelectPasswordstatePasswordListEntry(CredentialsConnection credential)
        {
            this.credential = credential;
        }

        #endregion

        #region Properties

        public PasswordList CurrentPasswordList
        {
            get { return this.lvPasswordLists.SelectedItems.Count == 1 ? this.lvPasswordLists.SelectedItems[0].Tag as PasswordList : null; }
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

            this.lvPasswordLists = new ListViewXP();
            this.butClear = new Button();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lvPasswordLists.Dock = DockStyle.Fill;
            this.lvPasswordLists.FullRowSelect = true;
            this.lvPasswordLists.HideSelection = false;
            this.lvPasswordLists.MultiSelect = false;
            this.lvPasswordLists.View = View.Details;
            this.lvPasswordLists.Columns.Add("Password list", 240);
            this.lvPasswordLists.Columns.Add("Tree path", 120);
            this.lvPasswordLists.Columns.Add("ID", 60);
            this.lvPasswordLists.DoubleClick += (sender, e) => this.DialogResult = DialogResult.OK;

            this.butClear.DialogResult = DialogResult.OK;
            this.butClear.Location = new Point(12, 8);
            this.butClear.Size = new Size(75, 23);
            this.butClear.Text = "Clear";
            this.butClear.Click += (sender, e) => this.lvPasswordLists.SelectedItems.Clear();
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
            this.Controls.Add(this.lvPasswordLists);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSelectPasswordstatePasswordListEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Passwordstate";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PasswordList[] results;
            try
            {
                using (new WaitCursor())
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers["APIKey"] = this.credential.PasswordstateAPIKey;
                    // Trimmed before parsing; a malformed URL makes UriBuilder throw, which the
                    // catch below handles.
                    UriBuilder builder = new UriBuilder(this.credential.PasswordstateWebUrl.Trim());
                    if (this.credential.PasswordstatePort > 0)
                    {
                        builder.Port = this.credential.PasswordstatePort;
                    }

                    // Replaces any path of the configured URL, so the request goes to
                    // /api/passwordlists on that host and port.
                    builder.Path = "/api/passwordlists";
                    results = JsonConvert.DeserializeObject<PasswordList[]>(client.DownloadString(builder.Uri));
                }
            }
            catch (Exception ex)
            {
                // The form stays open with an empty list, so OK or Clear then return a null
                // CurrentPasswordList.
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(ex.Message, false);
                return;
            }

            // A JSON null body is treated as no password lists.
            foreach (PasswordList result in results ?? new PasswordList[0])
            {
                ListViewItem item = new ListViewItem(result.PasswordListName);
                item.SubItems.Add(result.TreePath);
                item.SubItems.Add(result.PasswordListID.ToString());
                item.Tag = result;
                item.Selected = result.PasswordListID == this.credential.PasswordstatePasswordListID;
                this.lvPasswordLists.Items.Add(item);
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A password list as the server's API returns it.
        /// </summary>
        public class PasswordList
        {
            /// <summary>
            /// Maps the JSON property PasswordList; a C# member may not share its enclosing type's
            /// name.
            /// </summary>
            [JsonProperty("PasswordList")]
            public string PasswordListName { get; set; }

            public int PasswordListID { get; set; }

            public string TreePath { get; set; }
        }

        #endregion
    }
}
