using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmGroupInfoAssign
    {
        private IContainer components;
        private OfficePanel groupBox;
        private Button butSave;
        private Button butCancel;
        private TextBox txtName;
        private Label lblName;
        private FreWizardHeader freWizardHeader1;
        private HorizontalPanel horizontalPanel1;
        private DataGridView dgGroups;
        private OfficeLabel gbUsers;
        private LinkLabel butID;
        private Button butViewOnly;
        private Button butRemoveAccess;
        private Button butAddAccess;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuAddRights;
        private ToolStripMenuItem mnuViewOnly;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuRemoveRights;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.groupBox = new OfficePanel();
            this.butViewOnly = new System.Windows.Forms.Button();
            this.butRemoveAccess = new System.Windows.Forms.Button();
            this.butAddAccess = new System.Windows.Forms.Button();
            this.dgGroups = new System.Windows.Forms.DataGridView();
            this.gbUsers = new OfficeLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.butSave = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butID = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddRights = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRemoveRights = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroups)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.butViewOnly);
            this.groupBox.Controls.Add(this.butRemoveAccess);
            this.groupBox.Controls.Add(this.butAddAccess);
            this.groupBox.Controls.Add(this.dgGroups);
            this.groupBox.Controls.Add(this.gbUsers);
            this.groupBox.Controls.Add(this.txtName);
            this.groupBox.Controls.Add(this.lblName);
            this.groupBox.Location = new System.Drawing.Point(5, 67);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(773, 400);
            this.groupBox.TabIndex = 0;
            // 
            // butViewOnly
            // 
            this.butViewOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butViewOnly.Location = new System.Drawing.Point(649, 119);
            this.butViewOnly.Name = "butViewOnly";
            this.butViewOnly.Size = new System.Drawing.Size(118, 26);
            this.butViewOnly.TabIndex = 12;
            this.butViewOnly.Text = "View Only";
            this.butViewOnly.UseVisualStyleBackColor = true;
            this.butViewOnly.Click += new System.EventHandler(this.butViewOnly_Click);
            // 
            // butRemoveAccess
            // 
            this.butRemoveAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemoveAccess.Location = new System.Drawing.Point(649, 165);
            this.butRemoveAccess.Name = "butRemoveAccess";
            this.butRemoveAccess.Size = new System.Drawing.Size(118, 26);
            this.butRemoveAccess.TabIndex = 11;
            this.butRemoveAccess.Text = "Remove Rights";
            this.butRemoveAccess.UseVisualStyleBackColor = true;
            this.butRemoveAccess.Click += new System.EventHandler(this.butRemoveAccess_Click);
            // 
            // butAddAccess
            // 
            this.butAddAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butAddAccess.Location = new System.Drawing.Point(649, 87);
            this.butAddAccess.Name = "butAddAccess";
            this.butAddAccess.Size = new System.Drawing.Size(118, 26);
            this.butAddAccess.TabIndex = 10;
            this.butAddAccess.Text = "Add Rights";
            this.butAddAccess.UseVisualStyleBackColor = true;
            this.butAddAccess.Click += new System.EventHandler(this.butAddAccess_Click);
            // 
            // dgGroups
            // 
            this.dgGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGroups.Location = new System.Drawing.Point(7, 87);
            this.dgGroups.Name = "dgGroups";
            this.dgGroups.Size = new System.Drawing.Size(636, 307);
            this.dgGroups.TabIndex = 9;
            this.dgGroups.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgGroups_CellFormatting);
            // 
            // gbUsers
            // 
            this.gbUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbUsers.Location = new System.Drawing.Point(8, 54);
            this.gbUsers.Name = "gbUsers";
            this.gbUsers.Size = new System.Drawing.Size(759, 23);
            this.gbUsers.TabIndex = 6;
            this.gbUsers.Text = "Users";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(83, 17);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(179, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 21);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // butSave
            // 
            this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSave.Location = new System.Drawing.Point(596, 481);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(102, 26);
            this.butSave.TabIndex = 2;
            this.butSave.Text = "Save";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(704, 481);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityGroupsLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader1.SubTitle = "Edit and apply the security group to users";
            this.freWizardHeader1.TabIndex = 4;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Security Group Rights";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butID);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 474);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // butID
            // 
            this.butID.ActiveLinkColor = System.Drawing.Color.Blue;
            this.butID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butID.AutoSize = true;
            this.butID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butID.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.butID.LinkColor = System.Drawing.Color.Blue;
            this.butID.Location = new System.Drawing.Point(12, 14);
            this.butID.Name = "butID";
            this.butID.Size = new System.Drawing.Size(18, 15);
            this.butID.TabIndex = 8;
            this.butID.TabStop = true;
            this.butID.Tag = "[Value]";
            this.butID.Text = "ID";
            this.butID.Click += new System.EventHandler(this.butID_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] 
            {
                this.mnuAddRights,
                this.mnuViewOnly,
                this.toolStripSeparator1,
                this.mnuRemoveRights
            });
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(154, 76);
            // 
            // mnuAddRights
            // 
            this.mnuAddRights.Name = "mnuAddRights";
            this.mnuAddRights.Size = new System.Drawing.Size(153, 22);
            this.mnuAddRights.Text = "Add Rights";
            this.mnuAddRights.Click += new System.EventHandler(this.butAddAccess_Click);
            // 
            // mnuViewOnly
            // 
            this.mnuViewOnly.Name = "mnuViewOnly";
            this.mnuViewOnly.Size = new System.Drawing.Size(153, 22);
            this.mnuViewOnly.Text = "View Only";
            this.mnuViewOnly.Click += new System.EventHandler(this.butViewOnly_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // mnuRemoveRights
            // 
            this.mnuRemoveRights.Name = "mnuRemoveRights";
            this.mnuRemoveRights.Size = new System.Drawing.Size(153, 22);
            this.mnuRemoveRights.Text = "Remove Rights";
            this.mnuRemoveRights.Click += new System.EventHandler(this.butRemoveAccess_Click);
            // 
            // FrmGroupInfoAssign
            // 
            this.AcceptButton = this.butSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 550);
            this.Name = "FrmGroupInfoAssign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmUserInfo_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroups)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
