/*
 * Shows a read-only, single-choice tree of macro and script entries and records how the chosen one
 * should run. The list loads when the dialog is first shown, and search input goes to the base
 * class through the two overridden control properties. All three bottom buttons carry an OK dialog
 * result, and the two variant buttons also set Mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectMacroScript : FrmSelectSessionBase
    {
        /// <summary>
        /// Mode in which the Macro/Script will be executed
        /// </summary>
        public ExecuteMacroScriptMode Mode { get; private set; } 

        #region UI Props

        protected override FreConnectionTreeListView FreConnectionTreeView
        {
            get { return this.freConnectionTreeView; }
        }

        protected override TextBox TxtSearch
        {
            get { return this.txtSearch; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// These settings must come after InitializeComponent, which sets MultiSelect and
        /// UseOptionFilter to true and ReadOnly to false; placed before it, they would be
        /// overwritten.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.freConnectionTreeView.MultiSelect = false;
            this.freConnectionTreeView.ReadOnly = true;
            this.freConnectionTreeView.UseOptionFilter = false;
        
            this.txtSearch.CueBannerText = Daldevel.RemoteDesktopManager.Properties.UIResources.txtFilterCueBanner;
        }

        #endregion

        #region Events

        private void FrmSelectCredential_Shown(object sender, EventArgs e)
        {
            this.freConnectionTreeView.LoadConnectionList(ConnectionManager.MacroOrScriptOnly);
            // The designer opens the form with TopMost true so it shows above other windows; the
            // flag is cleared once the list has loaded.
            this.TopMost = false;
        }

        private void butExecuteInPreviousWindow_Click(object sender, EventArgs e)
        {
            // This button also has an OK DialogResult, so the Mode set here is what tells the
            // caller how to run the entry; the plain Execute button leaves Mode as it was.
            this.Mode = ExecuteMacroScriptMode.InPreviousWindow;
        }

        private void butExecuteInTabPage_Click(object sender, EventArgs e)
        {
            this.Mode = ExecuteMacroScriptMode.InTabPage;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Runs for the Execute button, for Enter (it is the AcceptButton) and for tree
            // double-clicks; with nothing selected, CancelClose is called instead of accepting the
            // button's OK result.
            if (this.CurrentItem == null)
            {
                this.CancelClose();
            }
        }

        private void freConnectionTreeView_DoubleClick(object sender, EventArgs e)
        {
            this.butExecute.PerformClick();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            this.DoTxtSearchKeyDown(e);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            this.DoTxtSearchTextChanged();
        }

        #endregion

        #region Controls

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSessions = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearch = new Daldevel.RemoteDesktopManager.Controls.EnhancedTextBox();
            this.freConnectionTreeView = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView();
            this.butExecute = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butExecuteInCurrentTab = new System.Windows.Forms.Button();
            this.butExecuteInPreviousWindow = new System.Windows.Forms.Button();
            this.gbSessions.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSessions
            // 
            this.gbSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSessions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbSessions.Controls.Add(this.lblSearch);
            this.gbSessions.Controls.Add(this.txtSearch);
            this.gbSessions.Controls.Add(this.freConnectionTreeView);
            this.gbSessions.Location = new System.Drawing.Point(7, 67);
            this.gbSessions.Name = "gbSessions";
            this.gbSessions.Padding = new System.Windows.Forms.Padding(6);
            this.gbSessions.Size = new System.Drawing.Size(570, 289);
            this.gbSessions.TabIndex = 0;
            this.gbSessions.Tag = "[Value]";
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(8, 14);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(40, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(70, 10);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(266, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.AllowOpenConnectionInReadOnly = false;
            this.freConnectionTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionTreeView.ConnectionSourceContext = Daldevel.RemoteDesktopManager.ConnectionSourceContext.Default;
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.DataSource = null;
            this.freConnectionTreeView.DisableAutoFocus = false;
            this.freConnectionTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionTreeView.IgnoreSubConnection = false;
            this.freConnectionTreeView.Location = new System.Drawing.Point(6, 39);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.ReadOnly = false;
            this.freConnectionTreeView.ShowCredentialGroupOnly = false;
            this.freConnectionTreeView.ShowSessionGroupOnly = false;
            this.freConnectionTreeView.ShowSessionToolGroupOnly = false;
            this.freConnectionTreeView.Size = new System.Drawing.Size(558, 243);
            this.freConnectionTreeView.TabIndex = 2;
            this.freConnectionTreeView.UseOptionFilter = true;
            this.freConnectionTreeView.DoubleTreeNodeClick += new System.EventHandler(this.freConnectionTreeView_DoubleClick);
            // 
            // butExecute
            // 
            this.butExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butExecute.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butExecute.Location = new System.Drawing.Point(501, 6);
            this.butExecute.Name = "butExecute";
            this.butExecute.Size = new System.Drawing.Size(75, 26);
            this.butExecute.TabIndex = 0;
            this.butExecute.Text = "Execute";
            this.butExecute.UseVisualStyleBackColor = true;
            this.butExecute.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSessionToolLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader.SubTitle = "Select a macro or a script to execute";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Macro/Script List";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butExecuteInCurrentTab);
            this.horizontalPanel1.Controls.Add(this.butExecuteInPreviousWindow);
            this.horizontalPanel1.Controls.Add(this.butExecute);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 362);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // butExecuteInCurrentTab
            // 
            this.butExecuteInCurrentTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butExecuteInCurrentTab.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butExecuteInCurrentTab.Location = new System.Drawing.Point(107, 6);
            this.butExecuteInCurrentTab.Name = "butExecuteInCurrentTab";
            this.butExecuteInCurrentTab.Size = new System.Drawing.Size(191, 26);
            this.butExecuteInCurrentTab.TabIndex = 3;
            this.butExecuteInCurrentTab.Text = "Execute in Current Tab";
            this.butExecuteInCurrentTab.UseVisualStyleBackColor = true;
            this.butExecuteInCurrentTab.Click += new System.EventHandler(this.butExecuteInTabPage_Click);
            // 
            // butExecuteInPreviousWindow
            // 
            this.butExecuteInPreviousWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butExecuteInPreviousWindow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butExecuteInPreviousWindow.Location = new System.Drawing.Point(304, 6);
            this.butExecuteInPreviousWindow.Name = "butExecuteInPreviousWindow";
            this.butExecuteInPreviousWindow.Size = new System.Drawing.Size(191, 26);
            this.butExecuteInPreviousWindow.TabIndex = 2;
            this.butExecuteInPreviousWindow.Text = "Execute in Previous Window";
            this.butExecuteInPreviousWindow.UseVisualStyleBackColor = true;
            this.butExecuteInPreviousWindow.Click += new System.EventHandler(this.butExecuteInPreviousWindow_Click);
            // 
            // FrmSelectMacroScript
            // 
            this.AcceptButton = this.butExecute;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 400);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.gbSessions);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmSelectMacroScript";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmSelectCredential_Shown);
            this.gbSessions.ResumeLayout(false);
            this.gbSessions.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private OfficePanel gbSessions;
        private System.Windows.Forms.Button butExecute;
        private HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblSearch;
        private EnhancedTextBox txtSearch;
        private System.Windows.Forms.Button butExecuteInPreviousWindow;
        private System.Windows.Forms.Button butExecuteInCurrentTab;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView freConnectionTreeView;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
