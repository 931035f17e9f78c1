using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmSecretServerPassword
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOpen;
		private System.Windows.Forms.Label lblPassword;
		private PasswordTextBox txtPassword;
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		private System.Windows.Forms.Label lblPasswordIsKeptInMemory;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblOrganisation;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.TextBox txtOrganization;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

		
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
            this.butCancel = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblPasswordIsKeptInMemory = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblOrganisation = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.txtOrganization = new System.Windows.Forms.TextBox();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(353, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOpen
            // 
            this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOpen.Location = new System.Drawing.Point(264, 6);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(83, 26);
            this.butOpen.TabIndex = 0;
            this.butOpen.Text = "Open";
            this.butOpen.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(14, 158);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(118, 154);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(167, 21);
            this.txtPassword.TabIndex = 8;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtSafeCombination_TextChanged);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CredentialSecretServerLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(444, 61);
            this.freWizardHeader1.SubTitle = "Please enter the password";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Secret Server Database Opening";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOpen);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 224);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(444, 38);
            this.horizontalPanel1.TabIndex = 10;
            // 
            // lblPasswordIsKeptInMemory
            // 
            this.lblPasswordIsKeptInMemory.AutoSize = true;
            this.lblPasswordIsKeptInMemory.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lblPasswordIsKeptInMemory.ForeColor = System.Drawing.Color.Navy;
            this.lblPasswordIsKeptInMemory.Location = new System.Drawing.Point(20, 184);
            this.lblPasswordIsKeptInMemory.Name = "lblPasswordIsKeptInMemory";
            this.lblPasswordIsKeptInMemory.Size = new System.Drawing.Size(280, 12);
            this.lblPasswordIsKeptInMemory.TabIndex = 9;
            this.lblPasswordIsKeptInMemory.Text = "The password is kept in memory for the current session only.";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(14, 131);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "User name";
            // 
            // lblOrganisation
            // 
            this.lblOrganisation.AutoSize = true;
            this.lblOrganisation.Location = new System.Drawing.Point(14, 77);
            this.lblOrganisation.Name = "lblOrganisation";
            this.lblOrganisation.Size = new System.Drawing.Size(68, 13);
            this.lblOrganisation.TabIndex = 1;
            this.lblOrganisation.Text = "Organization";
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(14, 104);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(42, 13);
            this.lblDomain.TabIndex = 3;
            this.lblDomain.Text = "Domain";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(118, 127);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(167, 21);
            this.txtUserName.TabIndex = 6;
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(118, 100);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(167, 21);
            this.txtDomain.TabIndex = 4;
            // 
            // txtOrganization
            // 
            this.txtOrganization.Location = new System.Drawing.Point(118, 73);
            this.txtOrganization.Name = "txtOrganization";
            this.txtOrganization.Size = new System.Drawing.Size(167, 21);
            this.txtOrganization.TabIndex = 2;
            // 
            // FrmSecretServerPassword
            // 
            this.AcceptButton = this.butOpen;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(444, 262);
            this.Controls.Add(this.txtOrganization);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.lblOrganisation);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPasswordIsKeptInMemory);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.txtUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSecretServerPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager - Main Password";
            this.Shown += new System.EventHandler(this.FrmApplicationLogin_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
