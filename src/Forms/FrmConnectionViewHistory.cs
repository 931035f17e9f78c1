/*
 * Shows the stored versions of one connection, or the deleted-connection entries when the
 * parameterless constructor is used, in a grid bound to a SortableBindingList. Load calls
 * RefreshData, which reads a DataTable from the data source log, wraps each row in a
 * ConnectionHistory, reapplies the previous sort and then updates button and menu states. Each
 * selection change fills the read-only detail boxes and recomputes those states. Compare, Revert,
 * Resurrect, Delete and Delete All read or change log data by connection and history IDs. Revert
 * and Resurrect also set NeedRefresh so the caller can reload its connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionViewHistory : FrmBorder
    {
        #region Variables
        /// <summary>
        /// Set only by the constructors and never changed afterwards; it chooses the log query in
        /// RefreshData, the visible actions in SetControlStates and the delete overloads in both
        /// delete handlers.
        /// </summary>
        private readonly bool deleteMode = false;
        /// <summary>
        /// Becomes true only after a successful revert or resurrect and is exposed through
        /// NeedRefresh; the delete handlers leave it unchanged.
        /// </summary>
        private bool needRefresh = false;
        #endregion

        #region Designer Variables
        private IContainer components;
        private Button butClose;
        private HorizontalPanel horizontalPanel1;
        private OfficePanel panel;
        private TextBox txtConnectionType;
        private Label lblConnectionType;
        private TextBox txtModifiedOn;
        private Label lblModifiedOn;
        private TextBox txtCreatedOn;
        private Label lblCreatedOn;
        private TextBox txtName;
        private Label lblName;
        private Label lblGroup;
        private TextBox txtGroup;
        private DataGridView dgHistory;
        private Button butCompare;
        private TextBox txtLoggedOnUserName;
        private Label lblLoggedOnUserName;
        private TextBox txtUserName;
        private Label lblUserName;
        private TextBox txtAction;
        private Label lblAction;
        private Button butResurrectSession;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuCompare;
        private ToolStripMenuItem mnuResurrectSession;
        private Button butDeleteAll;
        private Button butDelete;
        private ToolStripMenuItem mnuDelete;
        private ToolStripMenuItem mnuDeleteAll;
        private Button butRevert;
        private ToolStripMenuItem mnuRevert;
        private CheckBox chkSharedTemplate;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        #endregion

        #region Constructors

        //For deleted items
        public FrmConnectionViewHistory()
        {
            // Connection stays null in this mode, so RefreshData and butDeleteAll_Click read
            // Connection.ID only when deleteMode is false.
            deleteMode = true;
        }

        /// <summary>
        /// The connection's ID is used to load its history and by Delete All to clear it.
        /// </summary>
        public FrmConnectionViewHistory(Connection connection)
        {
            Connection = connection;
            deleteMode = false;
        }
        #endregion

        #region Properties

        public Connection Connection { get; private set; }

        /// <summary>
        /// Yields the bound items of every selected row, in SelectedRows order, or an empty array
        /// when nothing is selected; a bound item that is not a ConnectionHistory becomes null
        /// through the as cast.
        /// </summary>
        public ConnectionHistory[] CurrentConnectionHistories
        {
            get
            {
                return dgHistory.SelectedRows.Count == 0 ? new ConnectionHistory[0] : dgHistory.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as ConnectionHistory).ToArray();
            }
        }

        /// <summary>
        /// Uses only the first entry of SelectedRows, so with several rows selected the detail
        /// boxes and Revert act on that single entry.
        /// </summary>
        public ConnectionHistory CurrentConnectionHistory
        {
            get
            {
                return dgHistory.SelectedRows.Count == 0 ? null : dgHistory.SelectedRows[0].DataBoundItem as ConnectionHistory;
            }
        }

        public bool NeedRefresh
        {
            get
            {
                return needRefresh;
            }
        }

        /// <summary>
        /// Read only by the Shown handler to swap the header image; it does not change deleteMode,
        /// which the constructor alone sets.
        /// </summary>
        public bool ViewDeletedMode
        {
            get;
            set;
        }

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Exceptions are caught here, so a failed load leaves an empty grid and a silent log entry
        /// rather than an error dialog.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                // The sort column and order are captured before rebinding because assigning a new
                // DataSource drops them; they are reapplied to the new list below.
                var col = dgHistory.SortedColumn;
                var order = dgHistory.SortOrder;

                DataTable data;

                if (deleteMode)
                    data = ConnectionManager.DataSource.Log.GetHistoryDeleted();
                else
                    data = ConnectionManager.DataSource.Log.GetHistory(Connection.ID);

                // The projection is lazy; the DataRows are turned into ConnectionHistory objects
                // only when AddRange enumerates them.
                var ds = data.Rows.Cast<DataRow>().Select(r => new ConnectionHistory(r));

                var list = new SortableBindingList<ConnectionHistory>();
                list.AddRange(ds);
                dgHistory.DataSource = list;
                DataGridViewHelper.Sort(dgHistory, col, order);

                // Runs after rebinding so that the enable states reflect the new row and selection
                // counts.
                SetControlStates();
            }
            catch (Exception exception)
            {
                // SetControlStates is not called on this path, so buttons keep whatever state they
                // had before the failure.
                dgHistory.DataSource = null;
                LogManager.LogSilentError(exception);
            }
        }

        /// <summary>
        /// The SelectionChanged handler is attached after UIManager has set up the grid columns, so
        /// it fires only for the configured grid.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            UIManager.InitializeConnectionHistoryDataGridView(dgHistory);
            dgHistory.SelectionChanged += dgHistory_SelectionChanged;
        }

        /// <summary>
        /// Needs exactly two selected rows. They are sorted by ModifiedDate so the older version is
        /// always the first side, e.g. versions modified at 10:00 and 09:00 give the 09:00 one as
        /// title1/xml1. The diff HTML of their stored XML opens in a modal FrmCompare that is
        /// disposed on close.
        /// </summary>
        void Compare()
        {
            if (dgHistory.SelectedRows.Count != 2)
                return;

            List<ConnectionHistory> hist = dgHistory.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<ConnectionHistory>().OrderBy(h => h.ModifiedDate).ToList();

            var history = hist[0];
            if (history == null)
                return;

            var history2 = hist[1];
            if (history2 == null)
                return;

            var xml1 = ConnectionManager.DataSource.Log.GetHistoryData(history.ConnectionID, history.ID);
            var xml2 = ConnectionManager.DataSource.Log.GetHistoryData(history2.ConnectionID, history2.ID);

            var title1 = string.Format("{0} - {1}", history.Name, history.ModifiedDate.ToString(UIManager.GetDateTimeFormat()));
            var title2 = string.Format("{0} - {1}", history2.Name, history2.ModifiedDate.ToString(UIManager.GetDateTimeFormat()));
            var htmlResult = DiffPlexHelper.GenerateDiffHtml(title1, xml1, title2, xml2);


            using (var frm = new FrmCompare(htmlResult))
            {
                frm.ShowDialog();
            }
        }

        void FrmConnectionViewHistory_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Only the image changes here; the header title and subtitle are set in SetControlStates.
        /// </summary>
        void FrmConnectionViewHistory_Shown(object sender, EventArgs e)
        {
            if (ViewDeletedMode)
            {
                freWizardHeader.Image = Resources.DashboardTrashLarge;
            }
        }

        /// <summary>
        /// With no selection every box is cleared and the checkbox unchecked; otherwise the fields
        /// of the first selected entry are shown, with dates formatted through
        /// UIManager.GetDateTimeFormat.
        /// </summary>
        void LoadDataInControls()
        {
            var history = CurrentConnectionHistory;

            if (history == null)
            {
                txtAction.Text = null;
                txtConnectionType.Text = null;
                txtCreatedOn.Text = null;
                txtGroup.Text = null;
                txtLoggedOnUserName.Text = null;
                txtModifiedOn.Text = null;
                txtName.Text = null;
                txtUserName.Text = null;
                chkSharedTemplate.CheckState = CheckState.Unchecked;
                return;
            }

            txtAction.Text = history.HistoryTypeDescription;
            txtConnectionType.Text = history.ConnectionTypeDescription;
            txtCreatedOn.Text = history.CreationDate.ToString(UIManager.GetDateTimeFormat());
            txtGroup.Text = history.GroupName;
            txtLoggedOnUserName.Text = history.ModifiedLoggedUserName;
            txtModifiedOn.Text = history.ModifiedDate.ToString(UIManager.GetDateTimeFormat());
            txtName.Text = history.Name;
            txtUserName.Text = history.ModifiedUsername;
            chkSharedTemplate.Checked = history.SharedTemplate;
        }

        void ResurrectSession()
        {
            var histories = CurrentConnectionHistories;

            if (histories.Length == 0)
                return;


            // Each tuple holds the history entry, its stored XML and, as Item4, its SharedTemplate
            // flag, which is copied onto the deserialized connection below.
            List<Tuple<ConnectionHistory, string, bool, bool>> data = histories.Select(c => new Tuple<ConnectionHistory, string, bool, bool>(c, ConnectionManager.DataSource.Log.GetHistoryData(c.ConnectionID, c.ID), false, c.SharedTemplate)).ToList();

            List<Connection> connections = new List<Connection>();
            // Only XML that the security provider reports as decrypted is deserialized; an entry
            // that fails to deserialize is logged and skipped so the remaining ones are still
            // imported.
            data.Where(c => SecurityManager.Provider.IsDecrypted(c.Item2)).ForEach(i =>
            {
                try
                {
                    var connection = (Connection)SerializationManager.LoadObjectFromString(i.Item2, typeof(Connection));
                    connection.SharedTemplate = i.Item4;
                    connections.Add(connection);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception);
                }

            });

            try
            {
                var saved = ImportExportManager.ImportFromRDMFile(null, connections.ToArray(), false);

                // A null result from the import ends the action without a message or refresh.
                if (saved == null)
                    return;

                // Failed count is selected minus saved, e.g. 5 selected and 3 saved reports 3
                // resurrected and 2 failed; entries skipped as not decrypted count as failed.
                UIManager.ShowMessage(string.Format(MsgResources.XSessionsHasBeenResurrectedAndYSessionsFailed, saved.Count(), histories.Length - saved.Count()));

                RefreshData();
                needRefresh = true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Restores a single version by deserializing its XML and saving it through
        /// ConnectionManager.SaveConnection to the current data source. Undecryptable XML and any
        /// exception both end in the same error message.
        /// </summary>
        void Revert()
        {
            var history = CurrentConnectionHistory;

            if (history == null)
                return;

            var xml = ConnectionManager.DataSource.Log.GetHistoryData(history.ConnectionID, history.ID);

            if (SecurityManager.Provider.IsDecrypted(xml))
            {
                try
                {
                    var connection = (Connection)SerializationManager.LoadObjectFromString(xml, typeof(Connection));
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                    UIManager.ShowMessage(MsgResources.TheSessionHasBeenReverted);

                    RefreshData();
                    needRefresh = true;
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    UIManager.ShowErrorMessage(MsgResources.UnableToResurrectTheSession);
                }
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToResurrectTheSession);
            }
        }

        /// <summary>
        /// Visibility follows deleteMode, enablement follows selection: Compare needs exactly two
        /// rows, Resurrect, Delete and Revert need at least one, and Delete All needs any row.
        /// Delete and Delete All are shown only to administrators when the log supports
        /// version-history deletion.
        /// </summary>
        void SetControlStates()
        {
            butCompare.Visible = !deleteMode;
            butCompare.Enabled = dgHistory.SelectedRows.Count == 2;
            mnuCompare.Visible = butCompare.Visible;
            mnuCompare.Enabled = butCompare.Enabled;

            butResurrectSession.Visible = deleteMode;
            mnuResurrectSession.Visible = butResurrectSession.Visible;

            var supportsResurrect = ConnectionManager.DataSource.Log.IsVersionHistoryDeleteSupported;
            butResurrectSession.Enabled = dgHistory.SelectedRows.Count > 0;
            mnuResurrectSession.Enabled = dgHistory.SelectedRows.Count > 0;

            butDelete.Enabled = dgHistory.SelectedRows.Count > 0;
            mnuDelete.Enabled = dgHistory.SelectedRows.Count > 0;

            butDeleteAll.Enabled = dgHistory.Rows.Count > 0;
            mnuDeleteAll.Enabled = dgHistory.Rows.Count > 0;

            butRevert.Visible = !deleteMode;
            mnuRevert.Visible = !deleteMode;
            butRevert.Enabled = dgHistory.SelectedRows.Count > 0;
            mnuRevert.Enabled = dgHistory.SelectedRows.Count > 0;

            butDelete.Visible = SecurityManager.IsAdministrator && supportsResurrect;
            mnuDelete.Visible = SecurityManager.IsAdministrator && supportsResurrect;
            butDeleteAll.Visible = SecurityManager.IsAdministrator && supportsResurrect;
            mnuDeleteAll.Visible = SecurityManager.IsAdministrator && supportsResurrect;

            // Multi-select is set again on every call, which Compare, Resurrect and Delete rely
            // on.
            dgHistory.MultiSelect = true;

            if (deleteMode)
            {
                freWizardHeader.Title = UIResources.FrmConnectionViewDelted_WizardTitle;
                freWizardHeader.SubTitle = UIResources.FrmConnectionViewDelted_WizardSubTitle;
                // Buttons are chained left to right with 6-pixel gaps. In history mode with
                // designer sizes, Compare at 12 and width 83 puts Delete at 101, Delete All at
                // 101+72+6=179 and Revert at 179+89+6=274.
                butDelete.Left = butResurrectSession.Left + butResurrectSession.Width + 6;
            }
            else
            {
                freWizardHeader.Title = UIResources.FrmConnectionViewHistory_WizardTitle;
                freWizardHeader.SubTitle = UIResources.FrmConnectionViewHistory_WizardSubTitle;
                butDelete.Left = butCompare.Left + butCompare.Width + 6;
            }
            butDeleteAll.Left = butDelete.Left + butDelete.Width + 6;

            // When Delete is hidden, Revert takes its slot so no gap is left.
            if (butDelete.Visible)
                butRevert.Left = butDeleteAll.Left + butDeleteAll.Width + 6;
            else
                butRevert.Left = butDelete.Left;
        }
        #endregion

        #region Events

        void butCompare_Click(object sender, EventArgs e)
        {
            Compare();
        }

        /// <summary>
        /// Also wired to the Delete All menu item. In deleteMode the log's parameterless
        /// DeleteHistory is called, otherwise DeleteHistory(Connection.ID). The wait indicator is
        /// hidden in the finally block, but a delete exception still propagates from this handler.
        /// </summary>
        void butDeleteAll_Click(object sender, EventArgs eventArgs)
        {
            string msg = string.Format(MsgResources.DoYouReallyWantToDeleteXY, UIResources.lblAll.ToLower(), freWizardHeader.Title.ToLower());
            if (!UIManager.ShowConfirmationMessage(msg)) return;

            UIManager.ShowWaitProgress(MsgResources.Deleting, 250);
            try
            {
                if (deleteMode)
                    ConnectionManager.DataSource.Log.DeleteHistory();
                else
                    ConnectionManager.DataSource.Log.DeleteHistory(Connection.ID);
                RefreshData();
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Also wired to the Delete menu item. In deleteMode each entry is deleted by ConnectionID
        /// alone; otherwise the single version is deleted by ConnectionID and ID.
        /// </summary>
        void butDelete_Click(object sender, EventArgs e)
        {
            var histories = dgHistory.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<ConnectionHistory>().ToList();

            if (histories.Count == 0)
                return;

            string msg = string.Format(MsgResources.DoYouReallyWantToDeleteXY, histories.Count, freWizardHeader.Title.ToLower());

            if (!UIManager.ShowConfirmationMessage(msg))
                return;

            UIManager.ShowWaitProgress(MsgResources.Deleting, 250);
            try
            {
                histories.ForEach(h =>
                {
                    if (deleteMode)
                        ConnectionManager.DataSource.Log.DeleteHistory(h.ConnectionID);
                    else
                        ConnectionManager.DataSource.Log.DeleteHistory(h.ConnectionID, h.ID);
                });
                RefreshData();
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        void butResurrectSession_Click(object sender, EventArgs e)
        {
            ResurrectSession();
        }

        void butRevert_Click(object sender, EventArgs e)
        {
            Revert();
        }

        /// <summary>
        /// Details are loaded before states are recomputed; both read the current selection.
        /// </summary>
        void dgHistory_SelectionChanged(object sender, EventArgs e)
        {
            LoadDataInControls();
            SetControlStates();
        }

        void mnuCompare_Click(object sender, EventArgs e)
        {
            Compare();
        }

        void mnuResurrectSession_Click(object sender, EventArgs e)
        {
            ResurrectSession();
        }

        void mnuRevert_Click(object sender, EventArgs e)
        {
            Revert();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed only when disposing explicitly, before the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Delete and Delete All menu items reuse the button click handlers, and butClose is
        /// the CancelButton, so Escape and Close both end the dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.butClose = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butRevert = new System.Windows.Forms.Button();
            this.butDeleteAll = new System.Windows.Forms.Button();
            this.butDelete = new System.Windows.Forms.Button();
            this.butCompare = new System.Windows.Forms.Button();
            this.butResurrectSession = new System.Windows.Forms.Button();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkSharedTemplate = new System.Windows.Forms.CheckBox();
            this.dgHistory = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mnuCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResurrectSession = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRevert = new System.Windows.Forms.ToolStripMenuItem();
            this.txtAction = new System.Windows.Forms.TextBox();
            this.lblAction = new System.Windows.Forms.Label();
            this.txtLoggedOnUserName = new System.Windows.Forms.TextBox();
            this.lblLoggedOnUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtConnectionType = new System.Windows.Forms.TextBox();
            this.lblConnectionType = new System.Windows.Forms.Label();
            this.txtModifiedOn = new System.Windows.Forms.TextBox();
            this.lblModifiedOn = new System.Windows.Forms.Label();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.lblCreatedOn = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.horizontalPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(707, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(83, 26);
            this.butClose.TabIndex = 3;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardEntryHistoryLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(800, 61);
            this.freWizardHeader.SubTitle = "View and compare session versions";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Tag = "[Value]";
            this.freWizardHeader.Title = "Version history";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butRevert);
            this.horizontalPanel1.Controls.Add(this.butDeleteAll);
            this.horizontalPanel1.Controls.Add(this.butDelete);
            this.horizontalPanel1.Controls.Add(this.butCompare);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Controls.Add(this.butResurrectSession);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 444);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(800, 38);
            this.horizontalPanel1.TabIndex = 0;
            // 
            // butRevert
            // 
            this.butRevert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butRevert.AutoSize = true;
            this.butRevert.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRevertSmall;
            this.butRevert.Location = new System.Drawing.Point(274, 6);
            this.butRevert.Name = "butRevert";
            this.butRevert.Size = new System.Drawing.Size(66, 26);
            this.butRevert.TabIndex = 4;
            this.butRevert.Text = "Revert";
            this.butRevert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butRevert.UseVisualStyleBackColor = true;
            this.butRevert.Click += new System.EventHandler(this.butRevert_Click);
            // 
            // butDeleteAll
            // 
            this.butDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butDeleteAll.Location = new System.Drawing.Point(179, 6);
            this.butDeleteAll.Name = "butDeleteAll";
            this.butDeleteAll.Size = new System.Drawing.Size(89, 26);
            this.butDeleteAll.TabIndex = 2;
            this.butDeleteAll.Text = "Delete All";
            this.butDeleteAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butDeleteAll.UseVisualStyleBackColor = true;
            this.butDeleteAll.Click += new System.EventHandler(this.butDeleteAll_Click);
            // 
            // butDelete
            // 
            this.butDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butDelete.Location = new System.Drawing.Point(101, 6);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(72, 26);
            this.butDelete.TabIndex = 1;
            this.butDelete.Text = "Delete";
            this.butDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butDelete.UseVisualStyleBackColor = true;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butCompare
            // 
            this.butCompare.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butCompare.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCompareSmall;
            this.butCompare.Location = new System.Drawing.Point(12, 6);
            this.butCompare.Name = "butCompare";
            this.butCompare.Size = new System.Drawing.Size(83, 26);
            this.butCompare.TabIndex = 0;
            this.butCompare.Text = "Compare";
            this.butCompare.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butCompare.UseVisualStyleBackColor = true;
            this.butCompare.Click += new System.EventHandler(this.butCompare_Click);
            // 
            // butResurrectSession
            // 
            this.butResurrectSession.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butResurrectSession.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRevertSmall;
            this.butResurrectSession.Location = new System.Drawing.Point(12, 6);
            this.butResurrectSession.Name = "butResurrectSession";
            this.butResurrectSession.Size = new System.Drawing.Size(131, 26);
            this.butResurrectSession.TabIndex = 2;
            this.butResurrectSession.Text = "Resurrect Session";
            this.butResurrectSession.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butResurrectSession.UseVisualStyleBackColor = true;
            this.butResurrectSession.Click += new System.EventHandler(this.butResurrectSession_Click);
            // 
            // panel
            // 
            this.panel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.chkSharedTemplate);
            this.panel.Controls.Add(this.dgHistory);
            this.panel.Controls.Add(this.txtAction);
            this.panel.Controls.Add(this.lblAction);
            this.panel.Controls.Add(this.txtLoggedOnUserName);
            this.panel.Controls.Add(this.lblLoggedOnUserName);
            this.panel.Controls.Add(this.txtUserName);
            this.panel.Controls.Add(this.lblUserName);
            this.panel.Controls.Add(this.txtConnectionType);
            this.panel.Controls.Add(this.lblConnectionType);
            this.panel.Controls.Add(this.txtModifiedOn);
            this.panel.Controls.Add(this.lblModifiedOn);
            this.panel.Controls.Add(this.txtCreatedOn);
            this.panel.Controls.Add(this.lblCreatedOn);
            this.panel.Controls.Add(this.lblName);
            this.panel.Controls.Add(this.txtName);
            this.panel.Controls.Add(this.lblGroup);
            this.panel.Controls.Add(this.txtGroup);
            this.panel.Location = new System.Drawing.Point(7, 66);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(787, 370);
            this.panel.TabIndex = 0;
            // 
            // chkSharedTemplate
            // 
            this.chkSharedTemplate.AutoSize = true;
            this.chkSharedTemplate.Enabled = false;
            this.chkSharedTemplate.Location = new System.Drawing.Point(643, 7);
            this.chkSharedTemplate.Name = "chkSharedTemplate";
            this.chkSharedTemplate.Size = new System.Drawing.Size(105, 17);
            this.chkSharedTemplate.TabIndex = 3;
            this.chkSharedTemplate.Text = "Shared template";
            this.chkSharedTemplate.UseVisualStyleBackColor = true;
            // 
            // dgHistory
            // 
            this.dgHistory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgHistory.ContextMenuStrip = this.contextMenuStrip;
            this.dgHistory.Location = new System.Drawing.Point(12, 114);
            this.dgHistory.Name = "dgHistory";
            this.dgHistory.Size = new System.Drawing.Size(764, 247);
            this.dgHistory.TabIndex = 18;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCompare,
            this.mnuResurrectSession,
            this.mnuDelete,
            this.mnuDeleteAll,
            this.mnuRevert});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new System.Drawing.Size(166, 114);
            // 
            // mnuCompare
            // 
            this.mnuCompare.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCompareSmall;
            this.mnuCompare.Name = "mnuCompare";
            this.mnuCompare.Size = new System.Drawing.Size(165, 22);
            this.mnuCompare.Text = "Compare";
            this.mnuCompare.Click += new System.EventHandler(this.mnuCompare_Click);
            // 
            // mnuResurrectSession
            // 
            this.mnuResurrectSession.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRevertSmall;
            this.mnuResurrectSession.Name = "mnuResurrectSession";
            this.mnuResurrectSession.Size = new System.Drawing.Size(165, 22);
            this.mnuResurrectSession.Text = "Resurrect Session";
            this.mnuResurrectSession.Click += new System.EventHandler(this.mnuResurrectSession_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(165, 22);
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.mnuDeleteAll.Name = "mnuDeleteAll";
            this.mnuDeleteAll.Size = new System.Drawing.Size(165, 22);
            this.mnuDeleteAll.Text = "Delete All";
            this.mnuDeleteAll.Click += new System.EventHandler(this.butDeleteAll_Click);
            // 
            // mnuRevert
            // 
            this.mnuRevert.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRevertSmall;
            this.mnuRevert.Name = "mnuRevert";
            this.mnuRevert.Size = new System.Drawing.Size(165, 22);
            this.mnuRevert.Text = "Revert";
            this.mnuRevert.Click += new System.EventHandler(this.mnuRevert_Click);
            // 
            // txtAction
            // 
            this.txtAction.Location = new System.Drawing.Point(423, 5);
            this.txtAction.Name = "txtAction";
            this.txtAction.ReadOnly = true;
            this.txtAction.Size = new System.Drawing.Size(179, 21);
            this.txtAction.TabIndex = 3;
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(346, 9);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(37, 13);
            this.lblAction.TabIndex = 2;
            this.lblAction.Text = "Action";
            // 
            // txtLoggedOnUserName
            // 
            this.txtLoggedOnUserName.Location = new System.Drawing.Point(136, 86);
            this.txtLoggedOnUserName.Name = "txtLoggedOnUserName";
            this.txtLoggedOnUserName.ReadOnly = true;
            this.txtLoggedOnUserName.Size = new System.Drawing.Size(180, 21);
            this.txtLoggedOnUserName.TabIndex = 15;
            // 
            // lblLoggedOnUserName
            // 
            this.lblLoggedOnUserName.AutoSize = true;
            this.lblLoggedOnUserName.Location = new System.Drawing.Point(20, 89);
            this.lblLoggedOnUserName.Name = "lblLoggedOnUserName";
            this.lblLoggedOnUserName.Size = new System.Drawing.Size(89, 13);
            this.lblLoggedOnUserName.TabIndex = 14;
            this.lblLoggedOnUserName.Text = "Data source user";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(136, 59);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(179, 21);
            this.txtUserName.TabIndex = 11;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(20, 62);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 10;
            this.lblUserName.Text = "User name";
            // 
            // txtConnectionType
            // 
            this.txtConnectionType.Location = new System.Drawing.Point(136, 32);
            this.txtConnectionType.Name = "txtConnectionType";
            this.txtConnectionType.ReadOnly = true;
            this.txtConnectionType.Size = new System.Drawing.Size(179, 21);
            this.txtConnectionType.TabIndex = 5;
            // 
            // lblConnectionType
            // 
            this.lblConnectionType.AutoSize = true;
            this.lblConnectionType.Location = new System.Drawing.Point(20, 35);
            this.lblConnectionType.Name = "lblConnectionType";
            this.lblConnectionType.Size = new System.Drawing.Size(86, 13);
            this.lblConnectionType.TabIndex = 4;
            this.lblConnectionType.Text = "Connection type";
            // 
            // txtModifiedOn
            // 
            this.txtModifiedOn.Location = new System.Drawing.Point(423, 86);
            this.txtModifiedOn.Name = "txtModifiedOn";
            this.txtModifiedOn.ReadOnly = true;
            this.txtModifiedOn.Size = new System.Drawing.Size(179, 21);
            this.txtModifiedOn.TabIndex = 17;
            // 
            // lblModifiedOn
            // 
            this.lblModifiedOn.AutoSize = true;
            this.lblModifiedOn.Location = new System.Drawing.Point(346, 89);
            this.lblModifiedOn.Name = "lblModifiedOn";
            this.lblModifiedOn.Size = new System.Drawing.Size(62, 13);
            this.lblModifiedOn.TabIndex = 16;
            this.lblModifiedOn.Text = "Modified on";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Location = new System.Drawing.Point(423, 59);
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.ReadOnly = true;
            this.txtCreatedOn.Size = new System.Drawing.Size(179, 21);
            this.txtCreatedOn.TabIndex = 13;
            // 
            // lblCreatedOn
            // 
            this.lblCreatedOn.AutoSize = true;
            this.lblCreatedOn.Location = new System.Drawing.Point(346, 62);
            this.lblCreatedOn.Name = "lblCreatedOn";
            this.lblCreatedOn.Size = new System.Drawing.Size(61, 13);
            this.lblCreatedOn.TabIndex = 12;
            this.lblCreatedOn.Text = "Created on";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(20, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(136, 5);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(179, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(347, 35);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(36, 13);
            this.lblGroup.TabIndex = 6;
            this.lblGroup.Text = "Group";
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(423, 32);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.ReadOnly = true;
            this.txtGroup.Size = new System.Drawing.Size(179, 21);
            this.txtGroup.TabIndex = 7;
            // 
            // FrmConnectionViewHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(800, 482);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.MinimizeBox = false;
            this.Name = "FrmConnectionViewHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmConnectionViewHistory_Load);
            this.Shown += new System.EventHandler(this.FrmConnectionViewHistory_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
