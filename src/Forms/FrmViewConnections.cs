/*
 * Shows a read-only, single-selection tree of the connections that
 * ConnectionManager.FindConnections returns for a given ConnectionContent, and lets the user pick
 * one with OK or a double-click. LoadConnectionList must be called after construction and before
 * use: it stores the content, fills the tree, builds the context menu through SessionMenuManager
 * and subscribes to the tree's events. After that, a change to the tree's connection list
 * refetches and refills it from the same content, and a change of selection refreshes the menu
 * states. Callers read the choice through CurrentConnection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmViewConnections : FrmBorder
    {
        SessionMenuManager contextMenuManager;
        private IContainer components;
        private Button butOk;
        private Button butCancel;
        private ContextMenuStrip cmConnection;
        private HorizontalPanel horizontalPanel1;
        private FreConnectionTreeListView freConnectionTreeView;
        private FreWizardHeader freWizardHeader;

        public Connection CurrentConnection 
        {
            get
            {
                return freConnectionTreeView.CurrentConnection;
            }
        }
        
        
        private ConnectionContent ConnectionContent { get; set; }

        public FrmViewConnections()
        {
        }

        public override bool CanTranslateControl(Control control)
        {
            // Only the header is excluded from translation, so it keeps the image and title that
            // LoadConnectionList sets.
            return !ReferenceEquals(control, freWizardHeader);
        }

        public void LoadConnectionList(ConnectionContent connectionContent, Image image, string title)
        {
            if (image != null)
            {
                freWizardHeader.Image = image;
            }
            freWizardHeader.Title = title;

            ConnectionContent = connectionContent;
            freConnectionTreeView.UseOptionFilter = false;
            freConnectionTreeView.RefreshConnectionList(ConnectionManager.FindConnections(this.ConnectionContent), true);

            contextMenuManager = new SessionMenuManager(false);
            contextMenuManager.Source = freConnectionTreeView;

            // The manager's menu items go into this form's strip, and its Source is the tree.
            cmConnection.Items.AddRange(contextMenuManager.Menus);

            this.freConnectionTreeView.SetContextMenuStrip(cmConnection);

            freConnectionTreeView.CurrentConnectionListChanged += freConnectionTreeView_CurrentConnectionListChanged;
            freConnectionTreeView.CurrentConnectionChanged += freConnectionTreeView_CurrentConnectionChanged;

            // No selection event has fired yet, so the initial menu states are set here.
            contextMenuManager.SetControlStates();
        }

        protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();

            InitializeComponent();
            freConnectionTreeView.MultiSelect = false;
            freConnectionTreeView.ReadOnly = true;
            UIManager.ApplyStyle(cmConnection);
        }
        
        private void FrmViewConnections_Shown(object sender, EventArgs e)
        {
            freConnectionTreeView.ExpandAll();
        }
        
        
        private void butOk_Click(object sender, EventArgs e)
        {
            // OK carries DialogResult.OK, so with no connection selected CancelClose is called
            // instead.
            if (this.CurrentConnection == null)
            {
                CancelClose();
            }
        }

        void freConnectionTreeView_CurrentConnectionChanged(object sender, EventArgs e)
        {
            contextMenuManager.SetControlStates();
        }

        void freConnectionTreeView_CurrentConnectionListChanged(object sender, EventArgs e)
        {
            // Refilled from the stored ConnectionContent, so the same query applies as at load.
            freConnectionTreeView.RefreshConnectionList(ConnectionManager.FindConnections(this.ConnectionContent), true);
        }
        
        private void freConnectionTreeView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through OK, so the same empty-selection check applies.
            butOk.PerformClick();
        }


        #region Component designer
        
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
            this.components = new Container();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.freWizardHeader = new FreWizardHeader();
            this.cmConnection = new ContextMenuStrip(this.components);
            this.horizontalPanel1 = new HorizontalPanel();
            this.freConnectionTreeView = new FreConnectionTreeListView();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(416, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(497, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 2;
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
            this.freWizardHeader.SubTitle = "Add, edit, delete and manage session list";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Session list";
            // 
            // cmConnection
            // 
            this.cmConnection.Name = "contextMenuStrip1";
            this.cmConnection.RenderMode = ToolStripRenderMode.System;
            this.cmConnection.Size = new Size(61, 4);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 322);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(584, 40);
            this.horizontalPanel1.TabIndex = 4;
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.Font = new Font("Tahoma", 8.25F);
            this.freConnectionTreeView.Location = new Point(8, 67);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.Size = new Size(567, 245);
            this.freConnectionTreeView.TabIndex = 0;
            this.freConnectionTreeView.DoubleTreeNodeClick += new EventHandler(this.freConnectionTreeView_DoubleClick);
            // 
            // FrmViewConnections
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.freConnectionTreeView);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(600, 400);
            this.Name = "FrmViewConnections";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new EventHandler(this.FrmViewConnections_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #endregion
    }
}
