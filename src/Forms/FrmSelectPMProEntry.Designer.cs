using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmSelectPMProEntry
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
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.imRefresh = new System.Windows.Forms.PictureBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.tvList = new TreeViewMultiSelect();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCollapseAll = new System.Windows.Forms.Button();
            this.butExpandAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imRefresh)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(360, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(440, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // imRefresh
            // 
            this.imRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imRefresh.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
            this.imRefresh.Location = new System.Drawing.Point(499, 74);
            this.imRefresh.Name = "imRefresh";
            this.imRefresh.Size = new System.Drawing.Size(16, 16);
            this.imRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imRefresh.TabIndex = 7;
            this.imRefresh.TabStop = false;
            this.imRefresh.Click += new System.EventHandler(this.imRefresh_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPMProLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(523, 61);
            this.freWizardHeader.SubTitle = "Select credentials from the list";
            this.freWizardHeader.TabIndex = 47;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Password Manager Pro Credentials list";

            // 
            // tvList
            // 
            this.tvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvList.FullRowSelect = true;
            this.tvList.HideSelection = false;
            this.tvList.ImageIndex = 0;
            this.tvList.ImageList = this.imageListTreeView;
            this.tvList.Location = new System.Drawing.Point(9, 96);
            this.tvList.Name = "tvList";
            this.tvList.SelectedImageIndex = 0;
            this.tvList.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.tvList.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.tvList.SelectionMode = TreeViewSelectionMode.SingleSelect;
            this.tvList.ShowLines = false;
            this.tvList.Size = new System.Drawing.Size(506, 328);
            this.tvList.TabIndex = 48;
            this.tvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvList_AfterSelect);
            this.tvList.DoubleClick += new System.EventHandler(this.tvList_DoubleClick);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCollapseAll);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.butExpandAll);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 430);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(523, 38);
            this.horizontalPanel1.TabIndex = 49;
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butCollapseAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new System.Drawing.Point(135, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new System.Drawing.Size(120, 26);
            this.butCollapseAll.TabIndex = 17;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new System.EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butExpandAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new System.Drawing.Point(9, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new System.Drawing.Size(120, 26);
            this.butExpandAll.TabIndex = 16;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new System.EventHandler(this.butExpandAll_Click);
            // 
            // FrmSelectPMProEntry
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(523, 468);
            this.Controls.Add(this.tvList);
            this.Controls.Add(this.imRefresh);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FrmSelectPMProEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            ((System.ComponentModel.ISupportInitialize)(this.imRefresh)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.PictureBox imRefresh;
        private TreeViewMultiSelect tvList;
        private HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butCollapseAll;
        private System.Windows.Forms.Button butExpandAll;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        #endregion
    }
}
