/*
 * Shows a read-only Azure Storage file explorer for one of several storage accounts and returns
 * the blob the user picks. Accounts arrive as a name-to-key dictionary and fill the toolbar combo
 * sorted by name. Each account selection tears down the embedded explorer and builds a new one
 * from that account's name and key. OK only closes the dialog normally when the selection resolves
 * to a blob Uri.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;
using RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmAzureStorageBrowser : FrmBorder
    {
        /// <summary>
        /// Maps an account name (the combo's display text) to its shared key (stored as the item's
        /// Data).
        /// </summary>
        private readonly Dictionary<string, string> accountDictionary;

        public FrmAzureStorageBrowser(string serviceName, Dictionary<string, string> accounts)
        {
            accountDictionary = accounts;
            LoadAccounts();

            // Selecting an item here fires cbAccount_SelectedIndexChanged, so the explorer is
            // built before the form is shown. The preferred account is the one named serviceName;
            // otherwise the first in sorted order is used.
            if (cbAccount.Items.Count > 0)
            {
                foreach (ImageComboBoxItem x in cbAccount.Items)
                {
                    if (x.DisplayName == serviceName)
                    {
                        cbAccount.SelectedItem = x;
                        break;
                    }
                }

                if (cbAccount.SelectedIndex == -1)
                {
                    cbAccount.SelectedIndex = 0;
                }
            }

            // The account picker is hidden only when there is exactly one account. With zero or
            // two or more accounts it stays visible.
            tsToolBar.Visible = !(cbAccount.Items.Count == 1);
        }

        public object SelectedItem
        {
            get
            {
                var selectedItem = (freEmbeddedFileExplorerAddOn.SelectedItem as FileExplorerFileInfo);

                // Tag holds the storage object behind the explorer entry, or null when nothing or
                // a non-file entry is selected.
                return selectedItem == null ? null : selectedItem.Tag;
            }
        }

        public Uri SelectedUri
        {
            get
            {
                var tag = SelectedItem;

                // Containers and directories cannot be returned as a file, so they yield null just
                // like an empty selection.
                if (tag is Microsoft.WindowsAzure.StorageClient.CloudBlobContainer || tag is Microsoft.WindowsAzure.StorageClient.CloudBlobDirectory)
                {
                    return null;
                }

                var blob = tag as Microsoft.WindowsAzure.StorageClient.CloudBlockBlob;
                if (blob != null)
                {
                    return blob.Uri;
                }

                var cloudBlob = tag as Microsoft.WindowsAzure.StorageClient.CloudBlob;

                return cloudBlob != null ? cloudBlob.Uri : null;
            }
        }

        public string ServiceName
        {
            get
            {
                var text = cbAccount.SelectedItem as ImageComboBoxItem;
                return text == null ? null : text.DisplayName;
            }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            UIManager.ApplyStyle(tsToolBar);
        }

        private void LoadAccounts()
        {
            cbAccount.Items.Clear();
            if (accountDictionary == null || accountDictionary.Keys.Count == 0)
            {
                return;
            }

            var list = new List<string>();
            // Keys are copied out and sorted, so the combo order doesn't depend on dictionary
            // order. For example, keys "b" and "a" appear as a, b.
            accountDictionary.Keys.ForEach(list.Add);

            list.OrderBy(k => k).ForEach(k =>
            {
                var item = new ImageComboBoxItem();
                item.DisplayName = k;
                item.Data = accountDictionary[k];
                cbAccount.Items.Add(item);
            });
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // If nothing is selected, or the selection is a container or directory, CancelClose is
            // invoked instead of accepting the OK result.
            if (SelectedUri == null)
            {
                CancelClose();
            }
        }

        private void cbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            var accountData = cbAccount.SelectedItem as ImageComboBoxItem;
            if (accountData == null)
            {
                return;
            }

            // Only one explorer exists at a time; the previous one is removed before the new
            // account's explorer is added.
            if (freEmbeddedFileExplorerAddOn != null)
            {
                Controls.Remove(freEmbeddedFileExplorerAddOn);
                freEmbeddedFileExplorerAddOn = null;
            }

            //Setup a connection
            var configuration = new AzureStorageExplorerConfiguration();
            configuration.AccountName = accountData.DisplayName;
            // Data holds the account's shared key from the dictionary, as set in LoadAccounts.
            configuration.AccountSharedKey = (string) accountData.Data;
            configuration.UseSSL = true;
            configuration.ShowFilesInTreeView = true;
            configuration.UseXLargeImageForRoot = false;

            var connection = new Connection {ConnectionType = ConnectionType.AzureStorage};
            connection.AddOn.Properties = configuration.ToXml();

            var tabbedConnection = new EmbededConnectionResult(ConnectionType.AzureStorage, connection, OpenConnectionMode.Embedded);

            var session = new AzureStorageSessionFileExplorer(tabbedConnection.Connection.AddOn.Properties, tabbedConnection.Connection);
            // Browsing is read-only, since the dialog only selects a file.
            session.ReadOnly = true;
            freEmbeddedFileExplorerAddOn = new FreEmbeddedFileExplorerAddOn(tabbedConnection, session);

            freEmbeddedFileExplorerAddOn.Height = 0;
            freEmbeddedFileExplorerAddOn.Width = 0;

            Controls.Add(freEmbeddedFileExplorerAddOn);
            // Index 0 makes it the last control to be docked, so the Fill dock takes only the
            // space left by the header, toolbar and button panel.
            Controls.SetChildIndex(freEmbeddedFileExplorerAddOn, 0);

            freEmbeddedFileExplorerAddOn.Dock = DockStyle.Fill;

            //Load Frame
            freEmbeddedFileExplorerAddOn.Setup(freEmbeddedFileExplorerAddOn.Connection, OpenConnectionMode.Embedded);
            // Setup must come before Connect, because Connect works with the connection that Setup
            // configures.
            freEmbeddedFileExplorerAddOn.Connect();
        }
    }
}
