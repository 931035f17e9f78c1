/*
 * Reads the server address from the credential, signs in with the credential's user name and
 * password, and loads the server's whole folder hierarchy into a tree when the form loads. Folder
 * nodes have no Tag, while entry nodes carry their entry, so ID is non-null only when an entry is
 * selected. Both OK and double-click depend on that. While the tree is built, the node whose entry
 * matches the credential's saved entry ID is remembered, and it is selected once the tree is
 * filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using PassMan.Client;
using PassMan.Client.ServiceModels;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the folders and entries of the credential's Pleasant Password Server and picks one
    /// entry; its ID is returned.
    /// </summary>
    public class FrmSelectPleasantPasswordServerEntry : FrmBorder
    {
        #region Fields

        private readonly CredentialsConnection credential;
        /// <summary>
        /// Set as a side effect of CreateGroupNode; stays null when no entry matches the saved ID.
        /// </summary>
        private TreeNode selectedNode;
        private TreeView tvEntries;

        #endregion

        #region Constructors

        public FrmSelectPleasantPasswordServerEntry(CredentialsConnection credential)
        {
            this.credential = credential;
        }

        #endregion

        #region Properties

        public string ID
        {
            get
            {
                // Group nodes have no Tag, so the cast gives null and ID is null for them.
                SCredential entry = this.tvEntries.SelectedNode == null ? null : this.tvEntries.SelectedNode.Tag as SCredential;
                return entry == null ? null : entry.Id.ToString();
            }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.tvEntries = new TreeView();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.tvEntries.Dock = DockStyle.Fill;
            this.tvEntries.HideSelection = false;
            this.tvEntries.NodeMouseDoubleClick += (sender, e) =>
            {
                if (this.ID != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
            };

            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(216, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butOk.Click += (sender, e) =>
            {
                if (this.ID == null)
                {
                    CancelClose();
                }
            };
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(297, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(384, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(384, 420);
            this.Controls.Add(this.tvEntries);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSelectPleasantPasswordServerEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pleasant Password Server";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SCredentialGroup root;
            try
            {
                Uri uri;
                using (PleasantPasswordServerReader reader = new PleasantPasswordServerReader(this.credential))
                {
                    uri = reader.Uri;
                }

                if (uri == null)
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPleasantPasswordServerPleaseVerifySettingsAndTryAgain, false);
                    return;
                }

                using (new WaitCursor())
                using (PassManClient client = new PassManClient(
                    new Uri(uri, "OAuth2/Token").ToString(),
                    new Uri(uri, "api/v4/rest").ToString(),
                    this.credential.PleasantPasswordServerUserName,
                    this.credential.PleasantPasswordServerPassword,
                    () => UIManager.ShowConfirmationMessage(MsgResources.ServerCertificateWasIssuedByAnUnknownAuthority)))
                {
                    root = client.GetDatabaseHierarchy();
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the address or talking to the server is logged and
                // reported the same way, and the tree stays empty.
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPleasantPasswordServerPleaseVerifySettingsAndTryAgain, false);
                return;
            }

            if (root != null)
            {
                this.tvEntries.Nodes.Add(this.CreateGroupNode(root));
                this.tvEntries.Nodes[0].Expand();
                // Must follow the build above, which is what sets selectedNode; a null value
                // leaves nothing selected.
                this.tvEntries.SelectedNode = this.selectedNode;
            }
        }

        private TreeNode CreateGroupNode(SCredentialGroup group)
        {
            TreeNode node = new TreeNode(group.Name);
            if (group.Children != null)
            {
                foreach (SCredentialGroup child in group.Children)
                {
                    node.Nodes.Add(this.CreateGroupNode(child));
                }
            }

            if (group.Credentials != null)
            {
                foreach (SCredential entry in group.Credentials)
                {
                    // Subfolders are added before entries, so folders come first at each level. An
                    // entry named Mail with user admin shows as Mail (admin); without a user name
                    // it shows as Mail.
                    TreeNode entryNode = new TreeNode(string.IsNullOrEmpty(entry.Username) ? entry.Name : entry.Name + " (" + entry.Username + ")");
                    entryNode.Tag = entry;
                    node.Nodes.Add(entryNode);
                    // If several entries match, the last one visited wins.
                    if (entry.Id.ToString() == this.credential.PleasantPasswordServerCredentialID)
                    {
                        this.selectedNode = entryNode;
                    }
                }
            }

            return node;
        }

        #endregion
    }
}
