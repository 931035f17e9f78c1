/*
 * A dialog for picking one session from a read-only connection tree, with a search box and an
 * optional filter checkbox. Each load keeps the full array in trueConnectionList. When
 * FilterPredicate is set and the checkbox is ticked, the load narrows the array with that
 * expression before the base class builds the tree. Toggling the checkbox reloads from the full
 * array and passes the current item's id and group so the base load can reselect it. OK is
 * disabled while the connection root is selected, and pressing it does not close the dialog when
 * no item is current.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectConnection : FrmSelectSessionBase
    {
        /// <summary>
        /// Holds the unfiltered array from the last load; checkbox toggles reload from it, so
        /// unticking brings back items the predicate had removed.
        /// </summary>
        private Connection[] trueConnectionList;
        private IContainer components;
        private OfficePanel gbSessions;
        private Button butOk;
        private Button butCancel;
        private HorizontalPanel horizontalPanel1;
        private Label lblSearch;
        private EnhancedTextBox txtSearch;
        private Button butCollapseAll;
        private Button butExpandAll;
        private CheckBox chkFilterPredicate;
        private FreConnectionTreeListView freConnectionTreeView;
        internal FreWizardHeader freWizardHeader;

        /// <summary>
        /// Applied through AsQueryable, so the expression runs in memory over the array; it has no
        /// effect unless chkFilterPredicate is checked.
        /// </summary>
        public Expression<Func<Connection, bool>> FilterPredicate { get; set; }
        public bool FilterPredicateIsApplied { get { return chkFilterPredicate.Checked; } set { chkFilterPredicate.Checked = value; } }
        /// <summary>
        /// Setting null or empty hides the checkbox; any other value shows it with that text. The
        /// getter returns the checkbox text even while the checkbox is hidden.
        /// </summary>
        public string FilterPredicateName
        {
            get { return chkFilterPredicate.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    chkFilterPredicate.Visible = false;
                }
                else
                {
                    chkFilterPredicate.Visible = true;
                    chkFilterPredicate.Text = value;
                }
            }
        }

        protected override FreConnectionTreeListView FreConnectionTreeView { get { return freConnectionTreeView; } }
        protected override TextBox TxtSearch { get { return txtSearch; } }

        /// <summary>
        /// Convenience overload that loads with no preselection, no group name and session content.
        /// </summary>
        public void LoadConnectionList(Connection[] connections)
        {
            trueConnectionList = connections;
            LoadConnectionList(connections, null, null, ConnectionContent.Session);
        }

        public override void LoadConnectionList(Connection[] connections, string selection, string groupName, ConnectionContent connectionContent)
        {
            // A null array returns early, leaving trueConnectionList and the tree unchanged.
            if (connections == null)
            {
                return;
            }

            trueConnectionList = connections;

            if (FilterPredicate != null && chkFilterPredicate.Checked)
            {
                // Example: with five connections, a predicate that is true for two and the box
                // checked, the base class gets two items while trueConnectionList still holds
                // five.
                connections = connections.AsQueryable().Where(FilterPredicate).ToArray();  
            }
            
            base.LoadConnectionList(connections, selection, groupName, connectionContent);
        }

        /// <summary>
        /// These settings run after InitializeComponent and override the designer values:
        /// MultiSelect true becomes false, and the checkbox stays hidden until FilterPredicateName
        /// receives a non-empty value.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            freConnectionTreeView.MultiSelect = false;
            freConnectionTreeView.ReadOnly = true;
            freConnectionTreeView.UseOptionFilter = false;
            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
            chkFilterPredicate.Visible = false;
        }

        private void butCollapseAll_Click(object sender, EventArgs e)
        {
            freConnectionTreeView.CollapseAll();
        }

        private void butExpandAll_Click(object sender, EventArgs e)
        {
            freConnectionTreeView.ExpandAll();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (CurrentItem == null)
            {
                CancelClose();
            }
        }

        private void chkFilterPredicate_CheckedChanged(object sender, EventArgs e)
        {
            // The current item is read before reloading because the reload rebuilds the tree; its
            // id and group name are passed on as the selection to restore.
            var connection = CurrentItem;
            if (connection == null)
            {
                LoadConnectionList(trueConnectionList);
                return;
            }
            LoadConnectionList(trueConnectionList, ConnectionManager.GetId(connection), ConnectionManager.GetGroupName(connection), ConnectionContent.Session);            
        }

        private void freConnectionTreeView_CurrentConnectionChanged(object sender, EventArgs e)
        {
            // OK is turned off while the tree's connection root node is selected and turned back
            // on when any other node becomes current.
            butOk.Enabled = !freConnectionTreeView.IsConnectionRootSelected;
        }

        private void freConnectionTreeView_DoubleClick(object sender, EventArgs e)
        {
            butOk.PerformClick();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            DoTxtSearchKeyDown(e);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            DoTxtSearchTextChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSessions = new OfficePanel();
            this.chkFilterPredicate = new CheckBox();
            this.lblSearch = new Label();
            this.txtSearch = new EnhancedTextBox();
            this.freConnectionTreeView = new FreConnectionTreeListView();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butCollapseAll = new Button();
            this.butExpandAll = new Button();
            this.gbSessions.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSessions
            // 
            this.gbSessions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbSessions.BackColor = SystemColors.ControlLightLight;
            this.gbSessions.Controls.Add(this.chkFilterPredicate);
            this.gbSessions.Controls.Add(this.lblSearch);
            this.gbSessions.Controls.Add(this.txtSearch);
            this.gbSessions.Controls.Add(this.freConnectionTreeView);
            this.gbSessions.Location = new Point(8, 66);
            this.gbSessions.Name = "gbSessions";
            this.gbSessions.Padding = new Padding(6);
            this.gbSessions.Size = new Size(571, 292);
            this.gbSessions.TabIndex = 1;
            this.gbSessions.Tag = "[Value]";
            // 
            // chkFilterPredicate
            // 
            this.chkFilterPredicate.AutoSize = true;
            this.chkFilterPredicate.Location = new Point(342, 11);
            this.chkFilterPredicate.Name = "chkFilterPredicate";
            this.chkFilterPredicate.Size = new Size(106, 17);
            this.chkFilterPredicate.TabIndex = 2;
            this.chkFilterPredicate.Tag = "[Value]";
            this.chkFilterPredicate.Text = "[Filter predicate]";
            this.chkFilterPredicate.UseVisualStyleBackColor = true;
            this.chkFilterPredicate.CheckedChanged += new EventHandler(this.chkFilterPredicate_CheckedChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(10, 13);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(40, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(70, 9);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(266, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.Font = new Font("Tahoma", 8.25F);
            this.freConnectionTreeView.Location = new Point(6, 39);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.Size = new Size(559, 244);
            this.freConnectionTreeView.TabIndex = 3;
            this.freConnectionTreeView.DoubleTreeNodeClick += new EventHandler(this.freConnectionTreeView_DoubleClick);
            this.freConnectionTreeView.CurrentConnectionChanged += new EventHandler(this.freConnectionTreeView_CurrentConnectionChanged);
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(416, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(497, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.DashboardSessionLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(584, 61);
            this.freWizardHeader.SubTitle = "Select an existing session from the list";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Session list";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCollapseAll);
            this.horizontalPanel1.Controls.Add(this.butExpandAll);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 362);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(584, 38);
            this.horizontalPanel1.TabIndex = 0;
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butCollapseAll.Image = Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new Point(131, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new Size(120, 26);
            this.butCollapseAll.TabIndex = 3;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butExpandAll.Image = Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new Point(8, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new Size(120, 26);
            this.butExpandAll.TabIndex = 2;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new EventHandler(this.butExpandAll_Click);
            // 
            // FrmSelectConnection
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(584, 400);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.gbSessions);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(600, 400);
            this.Name = "FrmSelectConnection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.gbSessions.ResumeLayout(false);
            this.gbSessions.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
