using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmUserLogin
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			butCancel = new System.Windows.Forms.Button();
			butOk = new System.Windows.Forms.Button();
			pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			lblDomain = new System.Windows.Forms.Label();
			txtDomain = new System.Windows.Forms.TextBox();
			lblPassword = new System.Windows.Forms.Label();
			txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			lblUserName = new System.Windows.Forms.Label();
			txtUserName = new System.Windows.Forms.TextBox();
			freWizardHeader1 = new FreWizardHeader();
			horizontalPanel1 = new HorizontalPanel();
			pnlContainer.SuspendLayout();
			horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			butCancel.Location = new System.Drawing.Point(420, 6);
			butCancel.Name = "butCancel";
			butCancel.Size = new System.Drawing.Size(83, 26);
			butCancel.TabIndex = 4;
			butCancel.Text = "Cancel";
			butCancel.UseVisualStyleBackColor = true;
			// 
			// butOk
			// 
			butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			butOk.Location = new System.Drawing.Point(331, 6);
			butOk.Name = "butOk";
			butOk.Size = new System.Drawing.Size(83, 26);
			butOk.TabIndex = 3;
			butOk.Text = "OK";
			butOk.UseVisualStyleBackColor = true;
			// 
			// pnlContainer
			// 
			pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
			pnlContainer.Controls.Add(this.lblDomain);
			pnlContainer.Controls.Add(this.txtDomain);
			pnlContainer.Controls.Add(this.lblPassword);
			pnlContainer.Controls.Add(this.txtPassword);
			pnlContainer.Controls.Add(this.lblUserName);
			pnlContainer.Controls.Add(this.txtUserName);
			pnlContainer.Location = new System.Drawing.Point(4, 65);
			pnlContainer.Name = "pnlContainer";
			pnlContainer.Size = new System.Drawing.Size(503, 133);
			pnlContainer.TabIndex = 1;
			// 
			// lblDomain
			// 
			this.lblDomain.AutoSize = true;
			this.lblDomain.Location = new System.Drawing.Point(16, 47);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(42, 13);
			this.lblDomain.TabIndex = 2;
			this.lblDomain.Text = "Domain";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(106, 43);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(191, 21);
			this.txtDomain.TabIndex = 3;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(16, 74);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 4;
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(106, 70);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(140, 21);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.SetControlStates);
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(16, 19);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(55, 13);
			this.lblUserName.TabIndex = 0;
			this.lblUserName.Text = "Username";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(106, 15);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(191, 21);
			this.txtUserName.TabIndex = 1;
			this.txtUserName.TextChanged += new System.EventHandler(this.SetControlStates);
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardCredentialsLarge;
			this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new System.Drawing.Size(511, 61);
			this.freWizardHeader1.SubTitle = "Please enter your username and password";
			this.freWizardHeader1.TabIndex = 0;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "Credentials dialog";
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(butCancel);
			this.horizontalPanel1.Controls.Add(butOk);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 203);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(511, 38);
			this.horizontalPanel1.TabIndex = 12;
			// 
			// FrmUserLogin
			// 
			this.AcceptButton = butOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = butCancel;
			this.ClientSize = new System.Drawing.Size(511, 241);
			this.Controls.Add(freWizardHeader1);
			this.Controls.Add(pnlContainer);
			this.Controls.Add(horizontalPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmUserLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.Shown += new System.EventHandler(this.FrmUserLogin_Shown);
			pnlContainer.ResumeLayout(false);
			pnlContainer.PerformLayout();
			horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private IContainer components;
		private Button butCancel;
		private Button butOk;
		private OfficePanel pnlContainer;
		private Label lblPassword;
		private PasswordTextBox txtPassword;
		private Label lblUserName;
		private TextBox txtUserName;
		private Label lblDomain;
		private TextBox txtDomain;
		private HorizontalPanel horizontalPanel1;
		private FreWizardHeader freWizardHeader1;
	}
}
