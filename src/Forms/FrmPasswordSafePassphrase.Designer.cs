namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmPasswordSafePassphrase
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOpen;
		private System.Windows.Forms.Label lblSafeCombination;
		private System.Windows.Forms.TextBox txtSafeCombination;
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		private System.Windows.Forms.Label lblInformationIsKeptInMemory;
		private System.Windows.Forms.Label lblDatabaseValue;
		private System.Windows.Forms.Label lblDatabase;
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
			this.lblSafeCombination = new System.Windows.Forms.Label();
			this.txtSafeCombination = new System.Windows.Forms.TextBox();
			this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.lblInformationIsKeptInMemory = new System.Windows.Forms.Label();
			this.lblDatabaseValue = new System.Windows.Forms.Label();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(431, 6);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(83, 26);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// butOpen
			// 
			this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOpen.Location = new System.Drawing.Point(342, 6);
			this.butOpen.Name = "butOpen";
			this.butOpen.Size = new System.Drawing.Size(83, 26);
			this.butOpen.TabIndex = 4;
			this.butOpen.Text = "Open";
			this.butOpen.UseVisualStyleBackColor = true;
			// 
			// lblSafeCombination
			// 
			this.lblSafeCombination.AutoSize = true;
			this.lblSafeCombination.Location = new System.Drawing.Point(14, 99);
			this.lblSafeCombination.Name = "lblSafeCombination";
			this.lblSafeCombination.Size = new System.Drawing.Size(89, 13);
			this.lblSafeCombination.TabIndex = 1;
			this.lblSafeCombination.Text = "Safe combination";
			// 
			// txtSafeCombination
			// 
			this.txtSafeCombination.Location = new System.Drawing.Point(129, 95);
			this.txtSafeCombination.Name = "txtSafeCombination";
			this.txtSafeCombination.PasswordChar = '*';
			this.txtSafeCombination.Size = new System.Drawing.Size(137, 21);
			this.txtSafeCombination.TabIndex = 2;
			this.txtSafeCombination.UseSystemPasswordChar = true;
			this.txtSafeCombination.TextChanged += new System.EventHandler(this.txtSafeCombination_TextChanged);
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CredentialPasswordSafeLarge;
			this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new System.Drawing.Size(522, 61);
			this.freWizardHeader1.SubTitle = "Please enter the Safe combination";
			this.freWizardHeader1.TabIndex = 0;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "Password Safe Database Opening";
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butCancel);
			this.horizontalPanel1.Controls.Add(this.butOpen);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 199);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(522, 38);
			this.horizontalPanel1.TabIndex = 12;
			// 
			// lblInformationIsKeptInMemory
			// 
			this.lblInformationIsKeptInMemory.AutoSize = true;
			this.lblInformationIsKeptInMemory.Font = new System.Drawing.Font("Tahoma", 7F);
			this.lblInformationIsKeptInMemory.ForeColor = System.Drawing.Color.Navy;
			this.lblInformationIsKeptInMemory.Location = new System.Drawing.Point(21, 125);
			this.lblInformationIsKeptInMemory.Name = "lblInformationIsKeptInMemory";
			this.lblInformationIsKeptInMemory.Size = new System.Drawing.Size(289, 12);
			this.lblInformationIsKeptInMemory.TabIndex = 13;
			this.lblInformationIsKeptInMemory.Text = "This information is kept in memory for the current session only.";
			// 
			// lblDatabaseValue
			// 
			this.lblDatabaseValue.AutoSize = true;
			this.lblDatabaseValue.Location = new System.Drawing.Point(126, 70);
			this.lblDatabaseValue.Name = "lblDatabaseValue";
			this.lblDatabaseValue.Size = new System.Drawing.Size(104, 13);
			this.lblDatabaseValue.TabIndex = 14;
			this.lblDatabaseValue.Text = "The Database Name";
			this.lblDatabaseValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblDatabase
			// 
			this.lblDatabase.AutoSize = true;
			this.lblDatabase.Location = new System.Drawing.Point(14, 70);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(53, 13);
			this.lblDatabase.TabIndex = 15;
			this.lblDatabase.Text = "Database";
			// 
			// FrmPasswordSafePassphrase
			// 
			this.AcceptButton = this.butOpen;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(522, 237);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.lblDatabaseValue);
			this.Controls.Add(this.lblInformationIsKeptInMemory);
			this.Controls.Add(this.freWizardHeader1);
			this.Controls.Add(this.lblSafeCombination);
			this.Controls.Add(this.txtSafeCombination);
			this.Controls.Add(this.horizontalPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPasswordSafePassphrase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager - Safe Combination";
			this.Shown += new System.EventHandler(this.FrmApplicationLogin_Shown);
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
