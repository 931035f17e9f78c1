using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmExcludedSessionOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExcludedSessionOptions));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Access ggggggggggg"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Description ddesd asdasd asd asdasd sdf sdasdasd", System.Drawing.SystemColors.MenuHighlight, System.Drawing.SystemColors.Window, new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.pnlCategories = new System.Windows.Forms.Panel();
            this.butOtherConnections = new System.Windows.Forms.Button();
            this.butCloudExplorerConnections = new System.Windows.Forms.Button();
            this.butVirtualizationConnections = new System.Windows.Forms.Button();
            this.butRemoteConnections = new System.Windows.Forms.Button();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lvItems = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.txtSearch = new Daldevel.RemoteDesktopManager.Controls.EnhancedTextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.pnlCategories.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(630, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(710, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardTemplateLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(794, 61);
            this.freWizardHeader.SubTitle = "Include or exclude any entry types";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Change the types availability";
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.pnlCategories);
            this.pnlContainer.Controls.Add(this.pnlList);
            this.pnlContainer.Location = new System.Drawing.Point(6, 66);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(782, 464);
            this.pnlContainer.TabIndex = 0;
            // 
            // pnlCategories
            // 
            this.pnlCategories.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCategories.Controls.Add(this.butOtherConnections);
            this.pnlCategories.Controls.Add(this.butCloudExplorerConnections);
            this.pnlCategories.Controls.Add(this.butVirtualizationConnections);
            this.pnlCategories.Controls.Add(this.butRemoteConnections);
            this.pnlCategories.Location = new System.Drawing.Point(4, 4);
            this.pnlCategories.Name = "pnlCategories";
            this.pnlCategories.Size = new System.Drawing.Size(186, 455);
            this.pnlCategories.TabIndex = 2;
            // 
            // butOtherConnections
            // 
            this.butOtherConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.butOtherConnections.Location = new System.Drawing.Point(0, 84);
            this.butOtherConnections.Name = "butOtherConnections";
            this.butOtherConnections.Size = new System.Drawing.Size(184, 28);
            this.butOtherConnections.TabIndex = 28;
            this.butOtherConnections.Text = "Other";
            this.butOtherConnections.UseVisualStyleBackColor = true;
            this.butOtherConnections.Click += new System.EventHandler(this.SelectCategory);
            // 
            // butCloudExplorerConnections
            // 
            this.butCloudExplorerConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.butCloudExplorerConnections.Location = new System.Drawing.Point(0, 56);
            this.butCloudExplorerConnections.Name = "butCloudExplorerConnections";
            this.butCloudExplorerConnections.Size = new System.Drawing.Size(184, 28);
            this.butCloudExplorerConnections.TabIndex = 30;
            this.butCloudExplorerConnections.Text = "Cloud Explorer";
            this.butCloudExplorerConnections.UseVisualStyleBackColor = true;
            this.butCloudExplorerConnections.Click += new System.EventHandler(this.SelectCategory);
            // 
            // butVirtualizationConnections
            // 
            this.butVirtualizationConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.butVirtualizationConnections.Location = new System.Drawing.Point(0, 28);
            this.butVirtualizationConnections.Name = "butVirtualizationConnections";
            this.butVirtualizationConnections.Size = new System.Drawing.Size(184, 28);
            this.butVirtualizationConnections.TabIndex = 26;
            this.butVirtualizationConnections.Text = "Virtualization";
            this.butVirtualizationConnections.UseVisualStyleBackColor = true;
            this.butVirtualizationConnections.Click += new System.EventHandler(this.SelectCategory);
            // 
            // butRemoteConnections
            // 
            this.butRemoteConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.butRemoteConnections.Location = new System.Drawing.Point(0, 0);
            this.butRemoteConnections.Name = "butRemoteConnections";
            this.butRemoteConnections.Size = new System.Drawing.Size(184, 28);
            this.butRemoteConnections.TabIndex = 24;
            this.butRemoteConnections.Text = "Remote Connections";
            this.butRemoteConnections.UseVisualStyleBackColor = true;
            this.butRemoteConnections.Click += new System.EventHandler(this.SelectCategory);
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lvItems);
            this.pnlList.Controls.Add(this.txtSearch);
            this.pnlList.Location = new System.Drawing.Point(196, 6);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(580, 455);
            this.pnlList.TabIndex = 3;
            // 
            // lvItems
            // 
            this.lvItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvItems.CheckBoxes = true;
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName});
            this.lvItems.FullRowSelect = true;
            this.lvItems.HideSelection = false;
            listViewItem3.StateImageIndex = 0;
            this.lvItems.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem3});
            this.lvItems.LargeImageList = this.imageList;
            this.lvItems.Location = new System.Drawing.Point(0, 31);
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new System.Drawing.Size(580, 424);
            this.lvItems.SmallImageList = this.imageList;
            this.lvItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvItems.StateImageList = this.imageList;
            this.lvItems.TabIndex = 1;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvItems_ItemChecked);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 550;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(1, 2);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(250, 21);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 534);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(794, 38);
            this.horizontalPanel1.TabIndex = 14;
            // 
            // FrmExcludedSessionOptions
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExcludedSessionOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmExcludedSessionOptions_Load);
            this.Shown += new System.EventHandler(this.FrmAddConnection_Shown);
            this.pnlContainer.ResumeLayout(false);
            this.pnlCategories.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private OfficePanel pnlContainer;        
        private ListViewXP lvItems;
        private System.Windows.Forms.ImageList imageList;
        private EnhancedTextBox txtSearch;
        private System.Windows.Forms.Panel pnlCategories;
        private System.Windows.Forms.Button butVirtualizationConnections;
        private System.Windows.Forms.Button butOtherConnections;
        private System.Windows.Forms.Button butRemoteConnections;
        private System.Windows.Forms.Button butCloudExplorerConnections;
        private HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.Panel pnlList;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
