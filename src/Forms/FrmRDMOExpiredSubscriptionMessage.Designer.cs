namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmRDMOExpiredSubscriptionMessage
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
			this.pictureBoxA = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.butBuySubscription = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.butMoreInformation = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.butEnterSubscriptionKey = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.lblSubscriptionKey = new System.Windows.Forms.Label();
			this.butSubmitYourKey = new System.Windows.Forms.Button();
			this.txtSubscriptionKey = new System.Windows.Forms.MaskedTextBox();
			this.pnlSubscriptionKey = new System.Windows.Forms.Panel();
			this.lblSubscriptionMessage = new System.Windows.Forms.Label();
			this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.lblLicenseDate = new System.Windows.Forms.Label();
			this.butCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
			this.pnlSubscriptionKey.SuspendLayout();
			this.horizontalPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxA
			// 
			this.pictureBoxA.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMO48x48;
			this.pictureBoxA.Location = new System.Drawing.Point(10, 13);
			this.pictureBoxA.Name = "pictureBoxA";
			this.pictureBoxA.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxA.TabIndex = 0;
			this.pictureBoxA.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.Location = new System.Drawing.Point(67, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(467, 34);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Your subscription has expired";
			// 
			// butBuySubscription
			// 
			this.butBuySubscription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butBuySubscription.Location = new System.Drawing.Point(61, 53);
			this.butBuySubscription.Name = "butBuySubscription";
			this.butBuySubscription.Size = new System.Drawing.Size(386, 40);
			this.butBuySubscription.TabIndex = 1;
			this.butBuySubscription.Text = "Buy a Subscription";
			this.butBuySubscription.UseVisualStyleBackColor = true;
			this.butBuySubscription.Click += new System.EventHandler(this.butBuy_Click);
			// 
			// butMoreInformation
			// 
			this.butMoreInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butMoreInformation.Location = new System.Drawing.Point(61, 177);
			this.butMoreInformation.Name = "butMoreInformation";
			this.butMoreInformation.Size = new System.Drawing.Size(386, 40);
			this.butMoreInformation.TabIndex = 4;
			this.butMoreInformation.Text = "More Information";
			this.butMoreInformation.UseVisualStyleBackColor = true;
			this.butMoreInformation.Click += new System.EventHandler(this.butMoreInformation_Click);
			// 
			// butEnterSubscriptionKey
			// 
			this.butEnterSubscriptionKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butEnterSubscriptionKey.Location = new System.Drawing.Point(61, 93);
			this.butEnterSubscriptionKey.Name = "butEnterSubscriptionKey";
			this.butEnterSubscriptionKey.Size = new System.Drawing.Size(386, 40);
			this.butEnterSubscriptionKey.TabIndex = 2;
			this.butEnterSubscriptionKey.Text = "Enter Subscription Key";
			this.butEnterSubscriptionKey.UseVisualStyleBackColor = true;
			this.butEnterSubscriptionKey.Click += new System.EventHandler(this.butEnterSubscriptionKey_Click);
			// 
			// lblSubscriptionKey
			// 
			this.lblSubscriptionKey.AutoSize = true;
			this.lblSubscriptionKey.Location = new System.Drawing.Point(18, 9);
			this.lblSubscriptionKey.Name = "lblSubscriptionKey";
			this.lblSubscriptionKey.Size = new System.Drawing.Size(94, 15);
			this.lblSubscriptionKey.TabIndex = 0;
			this.lblSubscriptionKey.Text = "Subscription key";
			// 
			// butSubmitYourKey
			// 
			this.butSubmitYourKey.Location = new System.Drawing.Point(336, 4);
			this.butSubmitYourKey.Name = "butSubmitYourKey";
			this.butSubmitYourKey.Size = new System.Drawing.Size(75, 23);
			this.butSubmitYourKey.TabIndex = 2;
			this.butSubmitYourKey.Text = "Submit your key";
			this.butSubmitYourKey.UseVisualStyleBackColor = true;
			this.butSubmitYourKey.Click += new System.EventHandler(this.butSubmitYourKey_Click);
			// 
			// txtSubscriptionKey
			// 
			this.txtSubscriptionKey.AsciiOnly = true;
			this.txtSubscriptionKey.Location = new System.Drawing.Point(124, 4);
			this.txtSubscriptionKey.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
			this.txtSubscriptionKey.Name = "txtSubscriptionKey";
			this.txtSubscriptionKey.Size = new System.Drawing.Size(206, 23);
			this.txtSubscriptionKey.TabIndex = 1;
			// 
			// pnlSubscriptionKey
			// 
			this.pnlSubscriptionKey.Controls.Add(this.lblSubscriptionMessage);
			this.pnlSubscriptionKey.Controls.Add(this.txtSubscriptionKey);
			this.pnlSubscriptionKey.Controls.Add(this.lblSubscriptionKey);
			this.pnlSubscriptionKey.Controls.Add(this.butSubmitYourKey);
			this.pnlSubscriptionKey.Location = new System.Drawing.Point(61, 133);
			this.pnlSubscriptionKey.Name = "pnlSubscriptionKey";
			this.pnlSubscriptionKey.Size = new System.Drawing.Size(473, 43);
			this.pnlSubscriptionKey.TabIndex = 3;
			// 
			// lblSubscriptionMessage
			// 
			this.lblSubscriptionMessage.AutoSize = true;
			this.lblSubscriptionMessage.ForeColor = System.Drawing.Color.Red;
			this.lblSubscriptionMessage.Location = new System.Drawing.Point(121, 27);
			this.lblSubscriptionMessage.Name = "lblSubscriptionMessage";
			this.lblSubscriptionMessage.Size = new System.Drawing.Size(61, 15);
			this.lblSubscriptionMessage.TabIndex = 6;
			this.lblSubscriptionMessage.Tag = "[Value]";
			this.lblSubscriptionMessage.Text = "[message]";
			this.lblSubscriptionMessage.Visible = false;
			// 
			// horizontalPanel
			// 
			this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel.Controls.Add(this.lblLicenseDate);
			this.horizontalPanel.Controls.Add(this.butCancel);
			this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel.Location = new System.Drawing.Point(0, 226);
			this.horizontalPanel.Name = "horizontalPanel";
			this.horizontalPanel.Size = new System.Drawing.Size(547, 38);
			this.horizontalPanel.TabIndex = 44;
			// 
			// lblLicenseDate
			// 
			this.lblLicenseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLicenseDate.AutoSize = true;
			this.lblLicenseDate.Location = new System.Drawing.Point(12, 12);
			this.lblLicenseDate.Name = "lblLicenseDate";
			this.lblLicenseDate.Size = new System.Drawing.Size(0, 15);
			this.lblLicenseDate.TabIndex = 0;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Location = new System.Drawing.Point(468, 6);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// FrmRDMOExpiredSubscriptionMessage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(547, 264);
			this.Controls.Add(this.horizontalPanel);
			this.Controls.Add(this.butEnterSubscriptionKey);
			this.Controls.Add(this.butMoreInformation);
			this.Controls.Add(this.butBuySubscription);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pictureBoxA);
			this.Controls.Add(this.pnlSubscriptionKey);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRDMOExpiredSubscriptionMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
			this.pnlSubscriptionKey.ResumeLayout(false);
			this.pnlSubscriptionKey.PerformLayout();
			this.horizontalPanel.ResumeLayout(false);
			this.horizontalPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBoxA;
		private System.Windows.Forms.Label lblMessage;
		private Controls.CommandLink butBuySubscription;
		private Controls.CommandLink butMoreInformation;
		private Controls.CommandLink butEnterSubscriptionKey;
		private System.Windows.Forms.Label lblSubscriptionKey;
		private System.Windows.Forms.Button butSubmitYourKey;
		private System.Windows.Forms.MaskedTextBox txtSubscriptionKey;
		private System.Windows.Forms.Panel pnlSubscriptionKey;
		private System.Windows.Forms.Label lblSubscriptionMessage;
		private Controls.HorizontalPanel horizontalPanel;
		private System.Windows.Forms.Label lblLicenseDate;
		private System.Windows.Forms.Button butCancel;
	}
}
