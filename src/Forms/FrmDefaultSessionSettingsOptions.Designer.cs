using Daldevel.RemoteDesktopManager.Controls;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmDefaultSessionSettingsOptions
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
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Access"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Description ddesd asdasd asd asdasd sdf sdasdasd", System.Drawing.SystemColors.MenuHighlight, System.Drawing.SystemColors.Window, new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
            this.butEditDefaultTemplate = new System.Windows.Forms.ToolStripButton();
            this.butResetToDefault = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butOtherConnections = new System.Windows.Forms.Button();
            this.butCloudExplorerConnections = new System.Windows.Forms.Button();
            this.butVirtualizationConnections = new System.Windows.Forms.Button();
            this.butRemoteConnections = new System.Windows.Forms.Button();
            this.txtSearch = new Daldevel.RemoteDesktopManager.Controls.EnhancedTextBox();
            this.lvItems = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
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
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.panel2);
            this.pnlContainer.Controls.Add(this.panel1);
            this.pnlContainer.Controls.Add(this.txtSearch);
            this.pnlContainer.Controls.Add(this.lvItems);
            this.pnlContainer.Location = new System.Drawing.Point(6, 66);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(782, 464);
            this.pnlContainer.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip);
            this.panel2.Location = new System.Drawing.Point(196, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(580, 30);
            this.panel2.TabIndex = 3;
            // 
            // toolStrip
            // 
            this.toolStrip.ClickThrough = true;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butEditDefaultTemplate,
            this.butResetToDefault,
            this.toolStripSeparator1});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip"; 
            this.toolStrip.Size = new System.Drawing.Size(580, 25);
            this.toolStrip.TabIndex = 21;
            this.toolStrip.Text = "toolStrip1";
            // 
            // butEditDefaultTemplate
            // 
            this.butEditDefaultTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butEditDefaultTemplate.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
            this.butEditDefaultTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butEditDefaultTemplate.Name = "butEditDefaultTemplate";
            this.butEditDefaultTemplate.Size = new System.Drawing.Size(23, 22);
            this.butEditDefaultTemplate.Text = "Edit default type template..";
            this.butEditDefaultTemplate.Click += new System.EventHandler(this.butEditDefaultTemplate_Click);
            // 
            // butResetToDefault
            // 
            this.butResetToDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butResetToDefault.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butResetToDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butResetToDefault.Name = "butResetToDefault";
            this.butResetToDefault.Size = new System.Drawing.Size(23, 22);
            this.butResetToDefault.Text = "Reset to default...";
            this.butResetToDefault.Click += new System.EventHandler(this.butResetToDefault_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.butOtherConnections);
            this.panel1.Controls.Add(this.butCloudExplorerConnections);
            this.panel1.Controls.Add(this.butVirtualizationConnections);
            this.panel1.Controls.Add(this.butRemoteConnections);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(186, 455);
            this.panel1.TabIndex = 2;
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
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(196, 39);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(580, 21);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // lvItems
            // 
            this.lvItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colStatus});
            this.lvItems.HideSelection = false;
            this.lvItems.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2});
            this.lvItems.LargeImageList = this.imageList;
            this.lvItems.Location = new System.Drawing.Point(196, 65);
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new System.Drawing.Size(580, 394);
            this.lvItems.SmallImageList = this.imageList;
            this.lvItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvItems.StateImageList = this.imageList;
            this.lvItems.TabIndex = 1;
            this.lvItems.TileSize = new System.Drawing.Size(180, 60);
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Tile;
            this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvItems_MouseDoubleClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            this.freWizardHeader.SubTitle = "Edit or reset the default type templates";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Default type template management";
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
            // FrmDefaultSessionSettingsOptions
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
            this.Name = "FrmDefaultSessionSettingsOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new System.EventHandler(this.FrmAddConnection_Shown);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private OfficePanel pnlContainer;
        private ListViewXP lvItems;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader colName;
        private EnhancedTextBox txtSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butVirtualizationConnections;
        private System.Windows.Forms.Button butOtherConnections;
        private System.Windows.Forms.Button butRemoteConnections;
        private System.Windows.Forms.Button butCloudExplorerConnections;
        private System.Windows.Forms.Panel panel2;
        private ToolStripEx toolStrip;
        private System.Windows.Forms.ToolStripButton butEditDefaultTemplate;
        private System.Windows.Forms.ToolStripButton butResetToDefault;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ColumnHeader colStatus;
        private HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
