namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmRDMOMessage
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
			this.butVisitRDMOWebSite = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.butContinue = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.lblLicenseDate = new System.Windows.Forms.Label();
			this.butCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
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
			this.lblMessage.Size = new System.Drawing.Size(467, 45);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "This feature is only available in Remote Desktop Manager Enterprise Edition.";
			// 
			// butVisitRDMOWebSite
			// 
			this.butVisitRDMOWebSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butVisitRDMOWebSite.Location = new System.Drawing.Point(61, 98);
			this.butVisitRDMOWebSite.Name = "butVisitRDMOWebSite";
			this.butVisitRDMOWebSite.Size = new System.Drawing.Size(443, 40);
			this.butVisitRDMOWebSite.TabIndex = 2;
			this.butVisitRDMOWebSite.Text = "Visit the Remote Desktop Manager Online Web Site";
			this.butVisitRDMOWebSite.UseVisualStyleBackColor = true;
			this.butVisitRDMOWebSite.Click += new System.EventHandler(this.butVisitRDMOWebSite_Click);
			// 
			// butContinue
			// 
			this.butContinue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butContinue.Location = new System.Drawing.Point(61, 52);
			this.butContinue.Name = "butContinue";
			this.butContinue.Size = new System.Drawing.Size(443, 40);
			this.butContinue.TabIndex = 1;
			this.butContinue.Text = "Continue";
			this.butContinue.UseVisualStyleBackColor = true;
			this.butContinue.Click += new System.EventHandler(this.butContinue_Click);
			// 
			// horizontalPanel
			// 
			this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel.Controls.Add(this.lblLicenseDate);
			this.horizontalPanel.Controls.Add(this.butCancel);
			this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel.Location = new System.Drawing.Point(0, 163);
			this.horizontalPanel.Name = "horizontalPanel";
			this.horizontalPanel.Size = new System.Drawing.Size(547, 38);
			this.horizontalPanel.TabIndex = 43;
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
			this.butCancel.Click += new System.EventHandler(this.butContinue_Click);
			// 
			// FrmRDMOMessage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(547, 201);
			this.Controls.Add(this.horizontalPanel);
			this.Controls.Add(this.butContinue);
			this.Controls.Add(this.butVisitRDMOWebSite);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pictureBoxA);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRDMOMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
			this.horizontalPanel.ResumeLayout(false);
			this.horizontalPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBoxA;
		private System.Windows.Forms.Label lblMessage;
		private Controls.CommandLink butVisitRDMOWebSite;
		private Controls.CommandLink butContinue;
		private Controls.HorizontalPanel horizontalPanel;
		private System.Windows.Forms.Label lblLicenseDate;
		private System.Windows.Forms.Button butCancel;
	}
}
