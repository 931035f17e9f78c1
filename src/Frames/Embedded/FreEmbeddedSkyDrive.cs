/*
 * Browses the entry's cloud drive through the Live Connect REST API. Setup takes the drive
 * settings from the entry, and Connect asks for the password when needed, signs in through the
 * browser control, creates the client, resets the folder stack to the drive's top and opens the
 * default folder. The folders list is the navigation path, and its last item is the folder shown;
 * Up, double-click and OpenDefaultDirectory change it, and LoadCurrentFolder redraws the list from
 * it. Each listed item is stored in itemSpec under its full path, which is also the row's Tag, so
 * clicks and drags map rows back to items and dragged files reach the drag helper along with the
 * client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Business.SkyDrive;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using global::RemoteDesktopManager.AddOn;
using Mjollnir.Live;
using Newtonsoft.Json.Linq;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Embedded cloud drive session: signs in to Live Connect with the entry's account, lists the
    /// drive folder by folder, and lets files be dragged out (they are downloaded on drop).
    /// </summary>
    public class FreEmbeddedSkyDrive : FreEmbeddedView
    {
        #region Constants

        private const string ApiRoot = "https://apis.live.net/v5.0/";
        private const string ClientId = "YOUR_LIVE_CLIENT_ID";

        #endregion

        #region Fields

        /// <summary>
        /// Navigation path from the drive's top at index 0 to the folder shown; Connect always puts
        /// the root first and Up never removes it.
        /// </summary>
        private readonly List<SkyDriveItem> folders = new List<SkyDriveItem>();
        /// <summary>
        /// Maps a full path such as /Docs/a.txt to its item; entries from folders visited earlier
        /// remain, and a path seen again is overwritten.
        /// </summary>
        private readonly Dictionary<string, SkyDriveItem> itemSpec = new Dictionary<string, SkyDriveItem>();

        private ToolStripButton butRefresh;
        private ToolStripButton butUp;
        private LiveConnectClient client;
        private ColumnHeader colName;
        private ColumnHeader colSize;
        private ColumnHeader colType;
        private ToolStripLabel lblPath;
        private ListView lvFiles;
        private SkyDriveConnection skyDrive;
        private ToolStrip toolStrip;
        private WebBrowser webBrowser;

        #endregion

        #region Constructors

        public FreEmbeddedSkyDrive(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        private string CurrentPath
        {
            // The root has an empty name and is skipped, so [root, Docs, Work] gives /Docs/Work
            // and the root alone gives /.
            get { return "/" + string.Join("/", this.folders.Skip(1).Select(f => f.Name)); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The drive's top folder.
        /// </summary>
        public static SkyDriveItem CreateRootItem()
        {
            // The id is used as a REST path, so listing the root requests me/skydrive/files.
            return new SkyDriveItem { Id = "me/skydrive", Name = string.Empty, Type = "folder" };
        }

        public override bool Connect()
        {
            if (this.skyDrive == null)
            {
                return false;
            }

            string password = this.skyDrive.Password;
            // The stored password is used unless it is empty or the entry asks for it every time.
            if (this.skyDrive.AlwaysAskForPassword || string.IsNullOrEmpty(password))
            {
                using (var frm = new FrmNewSecureName())
                {
                    frm.HeaderTitle = UIResources.lblEnterPassword;
                    frm.Label = UIResources.lblPassword;
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    password = frm.TextValue;
                }
            }

            // The browser covers the list only while sign-in runs with it and the account's name
            // and password.
            this.webBrowser.Visible = true;
            LiveConnectSession session = SkyDriveHelper.GetLiveToken(ClientId, this.webBrowser, this.skyDrive.LiveID, password);
            this.webBrowser.Visible = false;
            // A failed sign-in returns false and leaves the previous client and folder path as
            // they were.
            if (session == null)
            {
                return false;
            }

            this.client = new LiveConnectClient(session);
            this.folders.Clear();
            this.folders.Add(CreateRootItem());
            this.OpenDefaultDirectory();
            return true;
        }

        public override bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            // An entry without drive settings cannot be set up.
            this.skyDrive = currentConnection == null ? null : currentConnection.SkyDrive;
            return this.skyDrive != null;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void ButRefreshClick(object sender, EventArgs e)
        {
            this.LoadCurrentFolder();
        }

        private void ButUpClick(object sender, EventArgs e)
        {
            // The root is never removed, so Up on the top folder does nothing.
            if (this.folders.Count > 1)
            {
                this.folders.RemoveAt(this.folders.Count - 1);
                this.LoadCurrentFolder();
            }
        }

        private List<SkyDriveItem> GetFolderItems(SkyDriveItem folder)
        {
            // The access token is URL-encoded into the query string; network errors and bad JSON
            // throw to the caller.
            string url = ApiRoot + folder.Id + "/files?access_token=" + HttpUtility.UrlEncode(this.client.Session.AccessToken);
            string json;
            using (var webClient = new WebClient { Encoding = Encoding.UTF8 })
            {
                json = webClient.DownloadString(url);
            }

            var items = new List<SkyDriveItem>();
            JToken data = JObject.Parse(json)["data"];
            // A reply without a data array gives an empty folder.
            if (data == null)
            {
                return items;
            }

            foreach (JToken entry in data)
            {
                // A missing id, name or type becomes null, and a missing size becomes 0.
                items.Add(new SkyDriveItem
                    {
                        Id = (string)entry["id"],
                        Name = (string)entry["name"],
                        Type = (string)entry["type"],
                        Size = (long?)entry["size"] ?? 0
                    });
            }

            return items;
        }

        private void LoadCurrentFolder()
        {
            // There is nothing to list before a successful Connect.
            if (this.client == null || this.folders.Count == 0)
            {
                return;
            }

            using (new WaitCursor())
            {
                List<SkyDriveItem> items;
                try
                {
                    items = this.GetFolderItems(this.folders[this.folders.Count - 1]);
                }
                catch (Exception ex)
                {
                    // The error is logged and shown, and the list keeps its previous rows.
                    LogManager.LogSilentError(ex, true);
                    UIManager.ShowErrorMessage(ex.Message);
                    return;
                }

                // Trimming turns the root's / into an empty string, so root items get paths like
                // /a.txt rather than //a.txt.
                string path = this.CurrentPath.TrimEnd('/');
                this.lvFiles.BeginUpdate();
                this.lvFiles.Items.Clear();
                // Sorting on the negated folder test puts folders and albums (false) before files
                // (true), and each group is sorted by name ignoring case.
                foreach (SkyDriveItem item in items.OrderBy(i => !(i.IsFolder || i.IsAlbum)).ThenBy(i => i.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    string fullPath = path + "/" + item.Name;
                    this.itemSpec[fullPath] = item;
                    // Folders and albums show no size; files show grouped digits, such as
                    // 1,234,567 in an English culture.
                    var listItem = new ListViewItem(new[] { item.Name, item.IsFolder || item.IsAlbum ? string.Empty : item.Size.ToString("N0"), item.Type });
                    listItem.Tag = fullPath;
                    this.lvFiles.Items.Add(listItem);
                }

                this.lvFiles.EndUpdate();
                this.lblPath.Text = this.CurrentPath;
                this.butUp.Enabled = this.folders.Count > 1;
            }
        }

        private void LvFilesDoubleClick(object sender, EventArgs e)
        {
            if (this.lvFiles.SelectedItems.Count != 1)
            {
                return;
            }

            // The row's Tag is the full path that LoadCurrentFolder stored in itemSpec.
            SkyDriveItem item = this.itemSpec[(string)this.lvFiles.SelectedItems[0].Tag];
            // Only folders and albums are entered; double-clicking a file does nothing.
            if (item.IsFolder || item.IsAlbum)
            {
                this.folders.Add(item);
                this.LoadCurrentFolder();
            }
        }

        private void LvFilesItemDrag(object sender, ItemDragEventArgs e)
        {
            // Folders and albums are left out of the drag, and if only they were selected no drag
            // starts.
            DragDropSelectedItem[] selectedItems = this.lvFiles.SelectedItems.Cast<ListViewItem>()
                .Select(i => (string)i.Tag)
                .Where(p => !this.itemSpec[p].IsFolder && !this.itemSpec[p].IsAlbum)
                .Select(p => new DragDropSelectedItem(p))
                .ToArray();
            if (selectedItems.Length == 0)
            {
                return;
            }

            this.lvFiles.DoDragDrop(new DragDropSkyDriveHelper(selectedItems, this.client, this.itemSpec), DragDropEffects.Copy);
        }

        /// <summary>
        /// Opens the entry's default folder, one level at a time from the top; a missing level stops
        /// at the last folder found.
        /// </summary>
        private void OpenDefaultDirectory()
        {
            // Each level costs one listing request, and LoadCurrentFolder then lists the last
            // folder found once more.
            if (!string.IsNullOrEmpty(this.skyDrive.DefaultDirectory))
            {
                try
                {
                    // Both slash kinds separate levels and empty parts are dropped, so
                    // "Docs\Work/" means Docs then Work; names match ignoring case.
                    foreach (string name in this.skyDrive.DefaultDirectory.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        SkyDriveItem folder = this.GetFolderItems(this.folders[this.folders.Count - 1])
                            .FirstOrDefault(i => (i.IsFolder || i.IsAlbum) && string.Equals(i.Name, name, StringComparison.CurrentCultureIgnoreCase));
                        if (folder == null)
                        {
                            break;
                        }

                        this.folders.Add(folder);
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is only logged, and the folders found so far are still
                    // opened.
                    LogManager.LogSilentError(ex, true);
                }
            }

            this.LoadCurrentFolder();
        }

        /// <summary>
        /// The browser is added first so it lies in front of the list while visible, and the tool
        /// strip, added last, docks first at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.butUp = new ToolStripButton();
            this.butRefresh = new ToolStripButton();
            this.lblPath = new ToolStripLabel();
            this.lvFiles = new ListView();
            this.colName = new ColumnHeader();
            this.colSize = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.webBrowser = new WebBrowser();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();

            this.butUp.Name = "butUp";
            this.butUp.Text = "Up";
            this.butUp.Enabled = false;
            this.butUp.Click += this.ButUpClick;
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Text = "Refresh";
            this.butRefresh.Click += this.ButRefreshClick;
            this.lblPath.Name = "lblPath";
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.butUp, this.butRefresh, new ToolStripSeparator(), this.lblPath });
            this.toolStrip.Name = "toolStrip";

            this.colName.Text = "Name";
            this.colName.Width = 320;
            this.colSize.Text = "Size";
            this.colSize.TextAlign = HorizontalAlignment.Right;
            this.colSize.Width = 100;
            this.colType.Text = "Type";
            this.colType.Width = 100;
            this.lvFiles.Columns.AddRange(new[] { this.colName, this.colSize, this.colType });
            this.lvFiles.Dock = DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.View = View.Details;
            this.lvFiles.DoubleClick += this.LvFilesDoubleClick;
            this.lvFiles.ItemDrag += this.LvFilesItemDrag;

            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Visible = false;

            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.toolStrip);
            this.Name = "FreEmbeddedSkyDrive";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
