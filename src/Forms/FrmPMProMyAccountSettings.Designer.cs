using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmPMProMyAccountSettings
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Daldevel.RemoteDesktopManager.Controls.ListViewXP lvApiUsers;
		private ColumnHeader colUsername;
		private Button butEdit;
		private Button butDelete;
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		private Button butNew;
		private ImageList imageListListView;
		private ColumnHeader colWorkstation;
		private ColumnHeader colImage;
		private Button butCancel;
		private Button butOk;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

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
			this.imageListListView = new System.Windows.Forms.ImageList(this.components);
			this.butNew = new System.Windows.Forms.Button();
			this.butDelete = new System.Windows.Forms.Button();
			this.butEdit = new System.Windows.Forms.Button();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.lvApiUsers = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
			this.colImage = new System.Windows.Forms.ColumnHeader();
			this.colUsername = new System.Windows.Forms.ColumnHeader();
			this.colWorkstation = new System.Windows.Forms.ColumnHeader();
			this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListListView
			// 
			this.imageListListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListListView.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListListView.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// butNew
			// 
			this.butNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butNew.Location = new System.Drawing.Point(444, 65);
			this.butNew.Name = "butNew";
			this.butNew.Size = new System.Drawing.Size(79, 26);
			this.butNew.TabIndex = 28;
			this.butNew.Text = Resources.NewAction;
			this.butNew.UseVisualStyleBackColor = true;
			this.butNew.Click += new System.EventHandler(this.butNew_Click);
			// 
			// butDelete
			// 
			this.butDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butDelete.Location = new System.Drawing.Point(444, 129);
			this.butDelete.Name = "butDelete";
			this.butDelete.Size = new System.Drawing.Size(79, 26);
			this.butDelete.TabIndex = 26;
			this.butDelete.Text = Resources.DeleteAction;
			this.butDelete.UseVisualStyleBackColor = true;
			this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
			// 
			// butEdit
			// 
			this.butEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butEdit.Location = new System.Drawing.Point(444, 97);
			this.butEdit.Name = "butEdit";
			this.butEdit.Size = new System.Drawing.Size(79, 26);
			this.butEdit.TabIndex = 24;
			this.butEdit.Text = Resources.EditAction;
			this.butEdit.UseVisualStyleBackColor = true;
			this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butCancel);
			this.horizontalPanel1.Controls.Add(this.butOk);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 376);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(530, 38);
			this.horizontalPanel1.TabIndex = 27;
			// 
			// lvApiUsers
			// 
			this.lvApiUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvApiUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colImage,
            this.colUsername,
            this.colWorkstation});
			this.lvApiUsers.FullRowSelect = true;
			this.lvApiUsers.HideSelection = false;
			this.lvApiUsers.Location = new System.Drawing.Point(8, 66);
			this.lvApiUsers.MultiSelect = false;
			this.lvApiUsers.Name = "lvApiUsers";
			this.lvApiUsers.Size = new System.Drawing.Size(428, 304);
			this.lvApiUsers.SmallImageList = this.imageListListView;
			this.lvApiUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvApiUsers.TabIndex = 0;
			this.lvApiUsers.UseCompatibleStateImageBehavior = false;
			this.lvApiUsers.View = System.Windows.Forms.View.Details;
			this.lvApiUsers.SelectedIndexChanged += new System.EventHandler(this.lvSessions_SelectedIndexChanged);
			this.lvApiUsers.DoubleClick += new System.EventHandler(this.lvSessions_DoubleClick);
			// 
			// colImage
			// 
			this.colImage.Text = "";
			this.colImage.Width = 24;
			// 
			// colUsername
			// 
			this.colUsername.Text = "User name";
			this.colUsername.Width = 150;
			// 
			// colWorkstation
			// 
			this.colWorkstation.Text = "Workstation";
			this.colWorkstation.Width = 250;
			// 
			// freWizardHeader
			// 
			this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPMProLarge;
			this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader.Name = "freWizardHeader";
			this.freWizardHeader.Size = new System.Drawing.Size(530, 61);
			this.freWizardHeader.SubTitle = Resources.PmProLoginAccountManagingSubtitle;
			this.freWizardHeader.TabIndex = 1;
			this.freWizardHeader.TabStop = false;
			this.freWizardHeader.Title = Resources.PmProLoginAccountManagingTitle;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(448, 6);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = Resources.CancelAction;
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// butOk
			// 
			this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOk.Location = new System.Drawing.Point(367, 6);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(75, 26);
			this.butOk.TabIndex = 2;
			this.butOk.Text = Resources.OkAction;
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// FrmPMProMyAccountSettings
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(530, 414);
			this.Controls.Add(this.butNew);
			this.Controls.Add(this.horizontalPanel1);
			this.Controls.Add(this.butDelete);
			this.Controls.Add(this.butEdit);
			this.Controls.Add(this.lvApiUsers);
			this.Controls.Add(this.freWizardHeader);
			this.MinimumSize = new System.Drawing.Size(340, 350);
			this.Name = "FrmPMProMyAccountSettings";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Resources.RemoteDesktopManager;
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
