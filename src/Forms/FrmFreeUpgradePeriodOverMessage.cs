/*
 * Shows a top-most dialog saying the free upgrade period is over, offering renew, continue or
 * enter a new serial. Renew, Continue and Cancel save the "don't show again" checkbox to
 * OptionManager.Options and close; Renew also calls RegistrationManager.Buy first. Enter Serial
 * only sets DialogResult.Yes and leaves the checkbox unsaved, so the caller decides what follows.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmFreeUpgradePeriodOverMessage : FrmMessageBase
	{
		private System.ComponentModel.IContainer components;
		private PictureBox pictureBoxA;
		private Label lblMessage;
		private Controls.CommandLink butRenewEnterpriseEdition;
		private Controls.CommandLink butContinueWithThisVersion;
		private CheckBox chkDontShowMe;
		private Controls.CommandLink butEnterSerial;
		private Controls.HorizontalPanel horizontalPanel;
		private Label lblLicenseDate;
		private Button butCancel;

		public FrmFreeUpgradePeriodOverMessage()
		{
		}

		public FrmFreeUpgradePeriodOverMessage(string message)
		{
			lblMessage.Text = message;    
		}

		/// <summary>
		/// Returns false only for lblMessage, whose text comes from MsgResources or the caller
		/// rather than from the designer.
		/// </summary>
		public override bool CanTranslateControl(Control control)
		{
			return (control != lblMessage);
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			lblMessage.Text = MsgResources.FreeUpgradePeriodOverMessage;
			pictureBoxA.Image = ApplicationManager.Descriptor.Application48x48;
		}

		private void butBuyEnterpriseEdition_Click(object sender, EventArgs e)
		{
			OptionManager.Options.DontShowFreeUpgradePeriodOver = chkDontShowMe.Checked;
			RegistrationManager.Buy();
			Close();
		}

		private void butClose_Click(object sender, EventArgs e)
		{
			OptionManager.Options.DontShowFreeUpgradePeriodOver = chkDontShowMe.Checked;
			Close();
		}

		private void butEnterSerial_Click(object sender, EventArgs e)
		{
			// On a modal form, setting DialogResult closes it. Yes sets this choice apart from
			// Cancel.
			DialogResult = DialogResult.Yes;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pictureBoxA = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.butRenewEnterpriseEdition = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.butContinueWithThisVersion = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.chkDontShowMe = new System.Windows.Forms.CheckBox();
			this.butEnterSerial = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
			this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.lblLicenseDate = new System.Windows.Forms.Label();
			this.butCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
			this.horizontalPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxA
			// 
			this.pictureBoxA.Location = new System.Drawing.Point(10, 13);
			this.pictureBoxA.Name = "pictureBoxA";
			this.pictureBoxA.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxA.TabIndex = 0;
			this.pictureBoxA.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.lblMessage.Location = new System.Drawing.Point(70, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(398, 56);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Your free upgrade period is over, you will need to renew your license if you want" +
    " to install a new version! You can continue to use this version.";
			// 
			// butRenewEnterpriseEdition
			// 
			this.butRenewEnterpriseEdition.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butRenewEnterpriseEdition.Location = new System.Drawing.Point(70, 63);
			this.butRenewEnterpriseEdition.Name = "butRenewEnterpriseEdition";
			this.butRenewEnterpriseEdition.Size = new System.Drawing.Size(316, 40);
			this.butRenewEnterpriseEdition.TabIndex = 1;
			this.butRenewEnterpriseEdition.Text = "Renew Enterprise Edition";
			this.butRenewEnterpriseEdition.UseVisualStyleBackColor = true;
			this.butRenewEnterpriseEdition.Click += new System.EventHandler(this.butBuyEnterpriseEdition_Click);
			// 
			// butContinueWithThisVersion
			// 
			this.butContinueWithThisVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butContinueWithThisVersion.Location = new System.Drawing.Point(70, 110);
			this.butContinueWithThisVersion.Name = "butContinueWithThisVersion";
			this.butContinueWithThisVersion.Size = new System.Drawing.Size(316, 40);
			this.butContinueWithThisVersion.TabIndex = 2;
			this.butContinueWithThisVersion.Text = "Continue with This Version";
			this.butContinueWithThisVersion.UseVisualStyleBackColor = true;
			this.butContinueWithThisVersion.Click += new System.EventHandler(this.butClose_Click);
			// 
			// chkDontShowMe
			// 
			this.chkDontShowMe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkDontShowMe.AutoSize = true;
			this.chkDontShowMe.Location = new System.Drawing.Point(10, 10);
			this.chkDontShowMe.Name = "chkDontShowMe";
			this.chkDontShowMe.Size = new System.Drawing.Size(138, 19);
			this.chkDontShowMe.TabIndex = 3;
			this.chkDontShowMe.Text = "Don\'t show me again";
			this.chkDontShowMe.UseVisualStyleBackColor = true;
			// 
			// butEnterSerial
			// 
			this.butEnterSerial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butEnterSerial.Location = new System.Drawing.Point(70, 157);
			this.butEnterSerial.Name = "butEnterSerial";
			this.butEnterSerial.Size = new System.Drawing.Size(316, 40);
			this.butEnterSerial.TabIndex = 4;
			this.butEnterSerial.Text = "Enter a New Serial";
			this.butEnterSerial.UseVisualStyleBackColor = true;
			this.butEnterSerial.Click += new System.EventHandler(this.butEnterSerial_Click);
			// 
			// horizontalPanel
			// 
			this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel.Controls.Add(this.lblLicenseDate);
			this.horizontalPanel.Controls.Add(this.chkDontShowMe);
			this.horizontalPanel.Controls.Add(this.butCancel);
			this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel.Location = new System.Drawing.Point(0, 207);
			this.horizontalPanel.Name = "horizontalPanel";
			this.horizontalPanel.Size = new System.Drawing.Size(478, 38);
			this.horizontalPanel.TabIndex = 5;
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
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(399, 6);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butClose_Click);
			// 
			// FrmFreeUpgradePeriodOverMessage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(478, 245);
			this.Controls.Add(this.butEnterSerial);
			this.Controls.Add(this.butContinueWithThisVersion);
			this.Controls.Add(this.butRenewEnterpriseEdition);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pictureBoxA);
			this.Controls.Add(this.horizontalPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmFreeUpgradePeriodOverMessage";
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
	}
}
