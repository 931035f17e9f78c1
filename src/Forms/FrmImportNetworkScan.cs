/*
 * Scans a range of IPv4 addresses that differ only in the last octet, asks every connection-type
 * descriptor that supports network scanning for connections at each address, and lists the results
 * so the user can check, edit and import them. Scan validates the range and copies it into fields,
 * then starts the BackgroundWorker. DoWork reads those fields on the worker thread and sends
 * ProgressInformation objects through ReportProgress, and ProgressChanged turns them into list
 * rows on the UI thread. Ok adds the checked rows through ActionManager. The range and checkbox
 * values are loaded from options at initialization and written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmImportNetworkScan:FrmBorder
    {
        /// <summary>
        /// Carries one progress report from DoWork to ProgressChanged as the ReportProgress user
        /// state; Connections stays null when a report only updates the status text.
        /// </summary>
        public class ProgressInformation
        {
            public ProgressInformation(string text, Connection[] connections = null)
            {
                Text = text;
                Connections = connections;
            }

            public Connection[] Connections { get; set; }
            public string Text { get; set; }
        }

        /// <summary>
        /// These scan parameters are written by butScan_Click before RunWorkerAsync and read by
        /// DoWork on the worker thread. The Scan button stays disabled until RunWorkerCompleted, so
        /// they are not rewritten during a scan.
        /// </summary>
        private int endIP;
        private bool resolveIP;
        private ListViewSortHelper sortHelper;
        private int startIP;
        private string ipPrefix;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private ListViewXP lvSessions;
        private ColumnHeader colName;
        private ColumnHeader colHost;
        private ColumnHeader colGroup;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuSelectAll;
        private ToolStripMenuItem mnuUnselectAll;
        private HorizontalPanel horizontalPanel1;
        private Button butScan;
        private Button butStop;
        private Button butUnselectAll;
        private ColumnHeader colExistingSessions;
        private Button butSelectNew;
        private Button butSelectAll;
        private OfficePanel officePanel;
        private MaskedTextBox txtToIP;
        private MaskedTextBox txtFromIP4;
        private MaskedTextBox txtFromIP3;
        private MaskedTextBox txtFromIP2;
        private Label lblTo;
        private Label lblFrom;
        private MaskedTextBox txtFromIP1;
        private BackgroundWorker backgroundWorker;
        private Label lblMessage;
        private ProgressBar progressBar;
        private CheckBox chkEditImportedSession;
        private CheckBox chkResolveIP;
        private const int COLUMN_EXISTING_SESSION = 3;
        private ColumnHeader colType;
        private Button butEdit;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;


        /// <summary>
        /// Builds a new array on each call from the Tag of every checked row, in list order;
        /// AddListViewItem stores the Connection in each Tag.
        /// </summary>
        public Connection[] SelectedConnections
        {
            get
            {
                var selItems = new List<Connection>();

                foreach(ListViewItem item in lvSessions.Items)
                    if (item.Checked)
                        selItems.Add(item.Tag as Connection);

                return selItems.ToArray();
            }
        }

        /// <summary>
        /// Builds the same result as SelectedConnections, in the same way.
        /// </summary>
        public Connection[] SelectedItems
        {
            get
            {
                var selItems = new List<Connection>();

                foreach(ListViewItem item in lvSessions.Items)
                    if (item.Checked)
                        selItems.Add(item.Tag as Connection);

                return selItems.ToArray();
            }
        }

        protected override string PlacementID
        {
            get { return FrmImportNetworkScan.DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            UIManager.ApplyStyle(this.contextMenuStrip);
            this.Icon = UIManager.ApplicationIcon;

            this.lvSessions.SmallImageList = ImageManager.SmallImageList;

            Type[] lvTypes = new Type[] { typeof(ListViewTextSort), 
                                          typeof(ListViewTextSort), 
                                          typeof(ListViewTextSort), 
                                          typeof(ListViewTextSort),
                                          typeof(ListViewTextSort) };

            this.sortHelper = new ListViewSortHelper(this.lvSessions, lvTypes);

            if (!string.IsNullOrEmpty(OptionManager.OptionExtension.NetworkScanFromIP1))
                this.txtFromIP1.Text = OptionManager.OptionExtension.NetworkScanFromIP1;
            if (!string.IsNullOrEmpty(OptionManager.OptionExtension.NetworkScanFromIP2))
                this.txtFromIP2.Text = OptionManager.OptionExtension.NetworkScanFromIP2;
            if (!string.IsNullOrEmpty(OptionManager.OptionExtension.NetworkScanFromIP3))
                this.txtFromIP3.Text = OptionManager.OptionExtension.NetworkScanFromIP3;
            if (!string.IsNullOrEmpty(OptionManager.OptionExtension.NetworkScanFromIP4))
                this.txtFromIP4.Text = OptionManager.OptionExtension.NetworkScanFromIP4;
            if (!string.IsNullOrEmpty(OptionManager.OptionExtension.NetworkScanToIP))
                this.txtToIP.Text = OptionManager.OptionExtension.NetworkScanToIP;
            
            this.chkResolveIP.Checked = OptionManager.Options.NetworkScanResolveIP;
            this.chkEditImportedSession.Checked = OptionManager.Options.NetworkScanEditImported;
        }

        /// <summary>
        /// Null connections are skipped. Each new row starts checked, and its fifth column holds
        /// the ExistList text, which butSelectNew_Click treats as "already exists" when it is
        /// non-empty.
        /// </summary>
        private void AddListViewItem(Connection connection)
        {
            if (connection == null)
                return;

            string existList = ImportExportManager.ExistList(connection.Host, connection.Host);

            ListViewItem item = new ListViewItem(connection.Name);
            item.SubItems.Add(connection.Host);
            item.SubItems.Add(connection.Group);
            item.SubItems.Add(connection.ConnectionTypeName);

            item.SubItems.Add(existList);
            item.Tag = connection;
            item.Checked = true;
            item.ImageIndex = ImageManager.GetImageIndex(connection);
            lvSessions.Items.Add(item);

            // Columns are re-fitted after every added row, and each width is then raised to at
            // least 80 pixels.
            GuiHelper.SetExplorerTheme(this.lvSessions);
            GuiHelper.ResizeColumnsByContentAndHeader(this.lvSessions, false);

            foreach (ColumnHeader width in this.lvSessions.Columns)
                if (width.Width < 80)
                    width.Width = 80;
        }

        /// <summary>
        /// Runs only when exactly one row is selected. The editor gets the same Connection object
        /// held in the row's Tag, so accepted edits also change what Ok imports. The row's name,
        /// host and group are then refreshed, and the fifth column is replaced with ImportSource
        /// when that is set.
        /// </summary>
        private void EditCurrrentItem()
        {
            if(lvSessions.SelectedItems.Count != 1)
                return;

            ListViewItem item = lvSessions.SelectedItems[0];
            var connection = item.Tag as Connection;
            if(connection == null)
                return;

            using (Form frm = ActionManager.GetFormConnectionEditor(connection, null, ConnectionEditMode.Default, true))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    item.SubItems[0].Text = connection.Name;
                    item.SubItems[1].Text = ConnectionManager.ExtractHostName(connection, false);
                    item.SubItems[2].Text = connection.Group;
                    if (!string.IsNullOrEmpty(connection.ImportSource))
                        item.SubItems[4].Text = connection.ImportSource;
                }
            }

        }

        
        /// <summary>
        /// Runs however the form closes, so the range and checkbox values are saved after Cancel as
        /// well as after Ok.
        /// </summary>
        private void FrmImportNetworkScan_FormClosed(object sender, FormClosedEventArgs e)
        {
            OptionManager.OptionExtension.NetworkScanFromIP1 = this.txtFromIP1.Text;
            OptionManager.OptionExtension.NetworkScanFromIP2 = this.txtFromIP2.Text;
            OptionManager.OptionExtension.NetworkScanFromIP3 = this.txtFromIP3.Text;
            OptionManager.OptionExtension.NetworkScanFromIP4 = this.txtFromIP4.Text;
            OptionManager.OptionExtension.NetworkScanToIP = this.txtToIP.Text;
            
            OptionManager.Options.NetworkScanResolveIP = this.chkResolveIP.Checked;
            OptionManager.Options.NetworkScanEditImported = this.chkEditImportedSession.Checked;
        }

        private string GetFromIP()
        {
            return this.txtFromIP1.Text + "." + this.txtFromIP2.Text + "." + this.txtFromIP3.Text + "." + this.txtFromIP4.Text;
        }

        private string GetToIP()
        {
            return this.txtFromIP1.Text + "." + this.txtFromIP2.Text + "." + this.txtFromIP3.Text + "." + this.txtToIP.Text;
        }
              
        /// <summary>
        /// Both addresses must pass PingManager.IsValidIP. The order of the two addresses is not
        /// checked here: when From is above To, the DoWork loop runs zero times.
        /// </summary>
        private bool ValidateControl()
        {
            string fromIP = GetFromIP();
            string toIP = GetToIP();

            if(!PingManager.IsValidIP(fromIP) || !PingManager.IsValidIP(toIP))
            {
                UIManager.ShowErrorMessage(MsgResources.PleaseEnterValidSourceAndDestinationIP);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the worker thread, touches no controls, and communicates only through
        /// ReportProgress.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker == null)
                return;

            worker.ReportProgress(0, new ProgressInformation("Starting network scan..."));

            for (int i = startIP; i <= endIP; i ++ )
            {
                // Counts done addresses against the inclusive total. With start 1 and end 254, i =
                // 128 gives 127*100/254 = 50, so the bar stays under 100 until the final report.
                int percentComplete = ((i - startIP)* 100) / ((endIP - startIP) + 1);
                string ip = ipPrefix + i;

                worker.ReportProgress(percentComplete, new ProgressInformation(string.Format("Scanning {0}", ip)));
                // Adds 50 ms per address, about 12.7 seconds over a 254-address range.
                System.Threading.Thread.Sleep(50);

                string host = null;

                // When resolution is off, host stays null and is passed that way to
                // NetworkScanParameters.
                if (resolveIP)
                {
                    worker.ReportProgress(percentComplete, new ProgressInformation(string.Format("Resolving host name for {0}", ip)));
                    host = PingManager.GetHostName(ip, false);
                }

                foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
                {
                    if (!descriptor.SupportNetworkScan) continue;

                    var param = new NetworkScanParameters(ip, host);

                    Connection[] connections = descriptor.NetworkScan(param);

                    // Cancellation is checked only after each descriptor's scan returns, so Stop
                    // takes effect once the current NetworkScan call finishes. Setting e.Cancel
                    // and returning skips the final "Scan completed" report.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (!ArrayUtils.IsNullOrEmpty(connections))
                    {
                        worker.ReportProgress(percentComplete, new ProgressInformation(string.Format("Scanning {0}", ip), connections));
                    }
                }
            }

            worker.ReportProgress(100, new ProgressInformation("Scan completed"));
        }

        /// <summary>
        /// Runs on the UI thread. The progress value is applied even when the user state is not a
        /// ProgressInformation.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressInformation info = e.UserState as ProgressInformation;
            this.progressBar.Value = e.ProgressPercentage;
            if (info == null)
                return;
            this.lblMessage.Text = info.Text;

            if (info.Connections != null)
                foreach (var con in info.Connections)
                {
                    AddListViewItem(con);
                }
        }

        /// <summary>
        /// Runs after a normal finish, a cancellation or an exception alike, restoring the button
        /// states.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.butScan.Enabled = true;
            this.butStop.Enabled = false;
        }

        
        private void butEdit_Click(object sender, EventArgs e)
        {
            EditCurrrentItem();
        }

        /// <summary>
        /// The designer gives butOk DialogResult.OK, so the form closes after every checked
        /// connection has been added. The third argument passes the edit checkbox state through for
        /// each connection.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            foreach (var connection in SelectedConnections)
            {
                ActionManager.AddConnection(connection, false, this.chkEditImportedSession.Checked);
            }
        }

        /// <summary>
        /// Earlier results are not cleared, so each scan appends its rows to the existing list.
        /// </summary>
        private void butScan_Click(object sender, EventArgs e)
        {
            if (!ValidateControl())
                return;
            
            butScan.Enabled = false;
            butStop.Enabled = true;
            startIP = Int32.Parse(this.txtFromIP4.Text);
            endIP = Int32.Parse(this.txtToIP.Text);
            // The prefix keeps its trailing dot; DoWork appends the current last octet to it.
            ipPrefix = this.txtFromIP1.Text + "." + this.txtFromIP2.Text + "." + this.txtFromIP3.Text + ".";

            resolveIP = this.chkResolveIP.Checked;
            lblMessage.Text = string.Empty;
            lblMessage.Visible = true;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Delegates to the context menu item so the button and the menu share one handler.
        /// </summary>
        private void butSelectAll_Click(object sender, EventArgs e)
        {
            mnuSelectAll.PerformClick();
        }

        /// <summary>
        /// Checks the rows whose existing-sessions column is empty and unchecks all others.
        /// </summary>
        private void butSelectNew_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvSessions.Items)
                item.Checked = string.IsNullOrEmpty(item.SubItems[4].Text);
        }

        /// <summary>
        /// Only requests cancellation. The message and bar are reset immediately, while Scan stays
        /// disabled until RunWorkerCompleted runs.
        /// </summary>
        private void butStop_Click(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();
            lblMessage.Visible = false;
            progressBar.Value = 0;
        }

        /// <summary>
        /// Delegates to the context menu item so the button and the menu share one handler.
        /// </summary>
        private void butUnselectAll_Click(object sender, EventArgs e)
        {
            mnuUnselectAll.PerformClick();
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvSessions.Items)
                item.Checked = true;
        }

        private void mnuUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvSessions.Items)
                item.Checked = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnselectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.butSelectAll = new System.Windows.Forms.Button();
            this.butSelectNew = new System.Windows.Forms.Button();
            this.butUnselectAll = new System.Windows.Forms.Button();
            this.chkEditImportedSession = new System.Windows.Forms.CheckBox();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.officePanel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkResolveIP = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtToIP = new System.Windows.Forms.MaskedTextBox();
            this.txtFromIP4 = new System.Windows.Forms.MaskedTextBox();
            this.txtFromIP3 = new System.Windows.Forms.MaskedTextBox();
            this.txtFromIP2 = new System.Windows.Forms.MaskedTextBox();
            this.butStop = new System.Windows.Forms.Button();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.butScan = new System.Windows.Forms.Button();
            this.txtFromIP1 = new System.Windows.Forms.MaskedTextBox();
            this.lvSessions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colHost = new System.Windows.Forms.ColumnHeader();
            this.colGroup = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colExistingSessions = new System.Windows.Forms.ColumnHeader();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butEdit = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.officePanel.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectAll,
            this.mnuUnselectAll});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Size = new System.Drawing.Size(136, 22);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuUnselectAll
            // 
            this.mnuUnselectAll.Name = "mnuUnselectAll";
            this.mnuUnselectAll.Size = new System.Drawing.Size(136, 22);
            this.mnuUnselectAll.Text = "Unselect All";
            this.mnuUnselectAll.Click += new System.EventHandler(this.mnuUnselectAll_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // butSelectAll
            // 
            this.butSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSelectAll.Location = new System.Drawing.Point(101, 491);
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.Size = new System.Drawing.Size(90, 26);
            this.butSelectAll.TabIndex = 5;
            this.butSelectAll.Text = "Select All";
            this.butSelectAll.UseVisualStyleBackColor = true;
            this.butSelectAll.Click += new System.EventHandler(this.butSelectAll_Click);
            // 
            // butSelectNew
            // 
            this.butSelectNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSelectNew.Location = new System.Drawing.Point(7, 491);
            this.butSelectNew.Name = "butSelectNew";
            this.butSelectNew.Size = new System.Drawing.Size(90, 26);
            this.butSelectNew.TabIndex = 4;
            this.butSelectNew.Text = "Select New";
            this.butSelectNew.UseVisualStyleBackColor = true;
            this.butSelectNew.Click += new System.EventHandler(this.butSelectNew_Click);
            // 
            // butUnselectAll
            // 
            this.butUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butUnselectAll.Location = new System.Drawing.Point(195, 491);
            this.butUnselectAll.Name = "butUnselectAll";
            this.butUnselectAll.Size = new System.Drawing.Size(90, 26);
            this.butUnselectAll.TabIndex = 6;
            this.butUnselectAll.Text = "Unselect All";
            this.butUnselectAll.UseVisualStyleBackColor = true;
            this.butUnselectAll.Click += new System.EventHandler(this.butUnselectAll_Click);
            // 
            // chkEditImportedSession
            // 
            this.chkEditImportedSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEditImportedSession.AutoSize = true;
            this.chkEditImportedSession.Location = new System.Drawing.Point(12, 12);
            this.chkEditImportedSession.Name = "chkEditImportedSession";
            this.chkEditImportedSession.Size = new System.Drawing.Size(139, 19);
            this.chkEditImportedSession.TabIndex = 7;
            this.chkEditImportedSession.Text = "Edit imported session";
            this.chkEditImportedSession.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(622, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(699, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // officePanel
            // 
            this.officePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.officePanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.officePanel.Controls.Add(this.chkResolveIP);
            this.officePanel.Controls.Add(this.progressBar);
            this.officePanel.Controls.Add(this.lblMessage);
            this.officePanel.Controls.Add(this.txtToIP);
            this.officePanel.Controls.Add(this.txtFromIP4);
            this.officePanel.Controls.Add(this.txtFromIP3);
            this.officePanel.Controls.Add(this.txtFromIP2);
            this.officePanel.Controls.Add(this.butStop);
            this.officePanel.Controls.Add(this.lblTo);
            this.officePanel.Controls.Add(this.lblFrom);
            this.officePanel.Controls.Add(this.butScan);
            this.officePanel.Controls.Add(this.txtFromIP1);
            this.officePanel.Location = new System.Drawing.Point(8, 68);
            this.officePanel.Name = "officePanel";
            this.officePanel.Size = new System.Drawing.Size(768, 93);
            this.officePanel.TabIndex = 0;
            // 
            // chkResolveIP
            // 
            this.chkResolveIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkResolveIP.AutoSize = true;
            this.chkResolveIP.Checked = true;
            this.chkResolveIP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResolveIP.Location = new System.Drawing.Point(13, 68);
            this.chkResolveIP.Name = "chkResolveIP";
            this.chkResolveIP.Size = new System.Drawing.Size(118, 17);
            this.chkResolveIP.TabIndex = 5;
            this.chkResolveIP.Text = "Resolve IP address";
            this.chkResolveIP.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(243, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(270, 23);
            this.progressBar.TabIndex = 8;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMessage.Location = new System.Drawing.Point(244, 70);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(57, 13);
            this.lblMessage.TabIndex = 9;
            this.lblMessage.Tag = "[Value]";
            this.lblMessage.Text = "Message";
            this.lblMessage.Visible = false;
            // 
            // txtToIP
            // 
            this.txtToIP.Location = new System.Drawing.Point(194, 39);
            this.txtToIP.Name = "txtToIP";
            this.txtToIP.Size = new System.Drawing.Size(43, 21);
            this.txtToIP.TabIndex = 4;
            this.txtToIP.Text = "255";
            // 
            // txtFromIP4
            // 
            this.txtFromIP4.AsciiOnly = true;
            this.txtFromIP4.Location = new System.Drawing.Point(194, 10);
            this.txtFromIP4.Name = "txtFromIP4";
            this.txtFromIP4.Size = new System.Drawing.Size(43, 21);
            this.txtFromIP4.TabIndex = 3;
            this.txtFromIP4.Text = "1";
            // 
            // txtFromIP3
            // 
            this.txtFromIP3.Location = new System.Drawing.Point(145, 10);
            this.txtFromIP3.Name = "txtFromIP3";
            this.txtFromIP3.Size = new System.Drawing.Size(43, 21);
            this.txtFromIP3.TabIndex = 2;
            this.txtFromIP3.Text = "0";
            // 
            // txtFromIP2
            // 
            this.txtFromIP2.Location = new System.Drawing.Point(96, 10);
            this.txtFromIP2.Name = "txtFromIP2";
            this.txtFromIP2.Size = new System.Drawing.Size(43, 21);
            this.txtFromIP2.TabIndex = 1;
            this.txtFromIP2.Text = "0";
            // 
            // butStop
            // 
            this.butStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butStop.Enabled = false;
            this.butStop.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonStopSmall;
            this.butStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butStop.Location = new System.Drawing.Point(615, 36);
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(139, 26);
            this.butStop.TabIndex = 11;
            this.butStop.Text = "Stop";
            this.butStop.UseVisualStyleBackColor = true;
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(10, 43);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(19, 13);
            this.lblTo.TabIndex = 6;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(10, 14);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(31, 13);
            this.lblFrom.TabIndex = 7;
            this.lblFrom.Text = "From";
            // 
            // butScan
            // 
            this.butScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butScan.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRunSmall;
            this.butScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butScan.Location = new System.Drawing.Point(615, 7);
            this.butScan.Name = "butScan";
            this.butScan.Size = new System.Drawing.Size(139, 26);
            this.butScan.TabIndex = 10;
            this.butScan.Text = "Scan";
            this.butScan.UseVisualStyleBackColor = true;
            this.butScan.Click += new System.EventHandler(this.butScan_Click);
            // 
            // txtFromIP1
            // 
            this.txtFromIP1.Location = new System.Drawing.Point(47, 10);
            this.txtFromIP1.Name = "txtFromIP1";
            this.txtFromIP1.Size = new System.Drawing.Size(43, 21);
            this.txtFromIP1.TabIndex = 0;
            this.txtFromIP1.Text = "127";
            // 
            // lvSessions
            // 
            this.lvSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSessions.CheckBoxes = true;
            this.lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colHost,
            this.colGroup,
            this.colType,
            this.colExistingSessions});
            this.lvSessions.ContextMenuStrip = this.contextMenuStrip;
            this.lvSessions.FullRowSelect = true;
            this.lvSessions.HideSelection = false;
            this.lvSessions.Location = new System.Drawing.Point(8, 164);
            this.lvSessions.MultiSelect = false;
            this.lvSessions.Name = "lvSessions";
            this.lvSessions.Size = new System.Drawing.Size(768, 321);
            this.lvSessions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSessions.TabIndex = 2;
            this.lvSessions.UseCompatibleStateImageBehavior = false;
            this.lvSessions.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 143;
            // 
            // colHost
            // 
            this.colHost.Text = "Host";
            this.colHost.Width = 140;
            // 
            // colGroup
            // 
            this.colGroup.Text = "Group";
            this.colGroup.Width = 140;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 189;
            // 
            // colExistingSessions
            // 
            this.colExistingSessions.Text = "Existing Sessions";
            this.colExistingSessions.Width = 140;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPortScanLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader.SubTitle = "Start the network scan and select the entry you want to import";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import from your network";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.chkEditImportedSession);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 524);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 3;
            // 
            // butEdit
            // 
            this.butEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butEdit.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
            this.butEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butEdit.Location = new System.Drawing.Point(311, 491);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(129, 26);
            this.butEdit.TabIndex = 8;
            this.butEdit.Text = "Edit";
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
            // 
            // FrmImportNetworkScan
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.butEdit);
            this.Controls.Add(this.officePanel);
            this.Controls.Add(this.butSelectAll);
            this.Controls.Add(this.butSelectNew);
            this.Controls.Add(this.butUnselectAll);
            this.Controls.Add(this.lvSessions);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmImportNetworkScan";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmImportNetworkScan_FormClosed);
            this.contextMenuStrip.ResumeLayout(false);
            this.officePanel.ResumeLayout(false);
            this.officePanel.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }        
        #endregion
    }
}
