namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmConnectionUnsafePassword
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.LinkLabel butEdit;
		private System.Windows.Forms.LinkLabel butCancelChange;
		private System.Windows.Forms.LinkLabel butApply;
		private System.Windows.Forms.Label lblUnsafePasswordText;
		private System.Windows.Forms.LinkLabel butViewDecryptionCode;
		private AddOn.Controls.PasswordTextBox txtPassword;
		private Controls.HorizontalPanel horizontalPanel1;
		private Controls.OfficePanel officePanel1;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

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
			this.butClose = new System.Windows.Forms.Button();
			this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.lblKey = new System.Windows.Forms.Label();
			this.butEdit = new System.Windows.Forms.LinkLabel();
			this.butCancelChange = new System.Windows.Forms.LinkLabel();
			this.butApply = new System.Windows.Forms.LinkLabel();
			this.lblUnsafePasswordText = new System.Windows.Forms.Label();
			this.butViewDecryptionCode = new System.Windows.Forms.LinkLabel();
			this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.officePanel1 = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.horizontalPanel1.SuspendLayout();
			this.officePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butClose
			// 
			this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butClose.Location = new System.Drawing.Point(409, 7);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(75, 26);
			this.butClose.TabIndex = 7;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityProviderLarge;
			this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new System.Drawing.Size(493, 61);
			this.freWizardHeader1.SubTitle = "Select the security provider for the database encryption";
			this.freWizardHeader1.TabIndex = 0;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "Security provider";
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(11, 16);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(25, 13);
			this.lblKey.TabIndex = 1;
			this.lblKey.Text = "Key";
			// 
			// butEdit
			// 
			this.butEdit.AutoSize = true;
			this.butEdit.Location = new System.Drawing.Point(99, 47);
			this.butEdit.Name = "butEdit";
			this.butEdit.Size = new System.Drawing.Size(118, 13);
			this.butEdit.TabIndex = 4;
			this.butEdit.TabStop = true;
			this.butEdit.Text = "Change encryption key";
			this.butEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butEdit_LinkClicked);
			// 
			// butCancelChange
			// 
			this.butCancelChange.AutoSize = true;
			this.butCancelChange.Location = new System.Drawing.Point(163, 47);
			this.butCancelChange.Name = "butCancelChange";
			this.butCancelChange.Size = new System.Drawing.Size(39, 13);
			this.butCancelChange.TabIndex = 6;
			this.butCancelChange.TabStop = true;
			this.butCancelChange.Text = "Cancel";
			this.butCancelChange.Visible = false;
			this.butCancelChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCancelChange_LinkClicked);
			// 
			// butApply
			// 
			this.butApply.AutoSize = true;
			this.butApply.Location = new System.Drawing.Point(101, 47);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(34, 13);
			this.butApply.TabIndex = 5;
			this.butApply.TabStop = true;
			this.butApply.Text = "Apply";
			this.butApply.Visible = false;
			this.butApply.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butSaveChange_LinkClicked);
			// 
			// lblUnsafePasswordText
			// 
			this.lblUnsafePasswordText.Location = new System.Drawing.Point(95, 74);
			this.lblUnsafePasswordText.Name = "lblUnsafePasswordText";
			this.lblUnsafePasswordText.Size = new System.Drawing.Size(362, 37);
			this.lblUnsafePasswordText.TabIndex = 8;
			this.lblUnsafePasswordText.Text = "By entering an encryption key, the password will be saved in the datbase in the fi" +
    "eld UnsafePassword.";
			// 
			// butViewDecryptionCode
			// 
			this.butViewDecryptionCode.ActiveLinkColor = System.Drawing.Color.Blue;
			this.butViewDecryptionCode.AutoSize = true;
			this.butViewDecryptionCode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butViewDecryptionCode.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.butViewDecryptionCode.LinkColor = System.Drawing.Color.Blue;
			this.butViewDecryptionCode.Location = new System.Drawing.Point(95, 113);
			this.butViewDecryptionCode.Name = "butViewDecryptionCode";
			this.butViewDecryptionCode.Size = new System.Drawing.Size(138, 15);
			this.butViewDecryptionCode.TabIndex = 9;
			this.butViewDecryptionCode.TabStop = true;
			this.butViewDecryptionCode.Text = "View c# Decryption code";
			this.butViewDecryptionCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butViewDecryptionCode_LinkClicked);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(98, 13);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(359, 21);
			this.txtPassword.TabIndex = 17;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butClose);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 230);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(493, 38);
			this.horizontalPanel1.TabIndex = 18;
			// 
			// officePanel1
			// 
			this.officePanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.officePanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.officePanel1.Controls.Add(this.txtPassword);
			this.officePanel1.Controls.Add(this.butViewDecryptionCode);
			this.officePanel1.Controls.Add(this.lblKey);
			this.officePanel1.Controls.Add(this.lblUnsafePasswordText);
			this.officePanel1.Controls.Add(this.butEdit);
			this.officePanel1.Controls.Add(this.butApply);
			this.officePanel1.Controls.Add(this.butCancelChange);
			this.officePanel1.Location = new System.Drawing.Point(4, 65);
			this.officePanel1.Name = "officePanel1";
			this.officePanel1.Size = new System.Drawing.Size(484, 160);
			this.officePanel1.TabIndex = 19;
			// 
			// FrmConnectionUnsafePassword
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(493, 268);
			this.Controls.Add(this.freWizardHeader1);
			this.Controls.Add(this.horizontalPanel1);
			this.Controls.Add(this.officePanel1);
			this.Name = "FrmConnectionUnsafePassword";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.Load += new System.EventHandler(this.FrmSecurityProvider_Load);
			this.horizontalPanel1.ResumeLayout(false);
			this.officePanel1.ResumeLayout(false);
			this.officePanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
