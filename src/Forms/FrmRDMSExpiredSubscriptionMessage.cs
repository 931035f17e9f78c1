/*
 * Notice shown when a subscription has expired, offering to buy a license or read more
 * information. Unlike the sibling dialogs, it sets no DialogResult: each button's Click handler
 * does its own work and then calls Close, so the outcome is the side effect rather than a result
 * value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;


namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRDMSExpiredSubscriptionMessage : FrmMessageBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBoxA;
        private Label lblMessage;
        private CommandLink butBuyLicense;
        private CommandLink butMoreInformation;

        /// <summary>
        /// Keeps the designer's message text and the built-in picture, since nothing overwrites
        /// them here.
        /// </summary>
        public FrmRDMSExpiredSubscriptionMessage()
        {
        }

        public FrmRDMSExpiredSubscriptionMessage(String message)
        {
            this.lblMessage.Text = message;
        }

        public override bool CanTranslateControl(Control control)
        {
            return (control != lblMessage);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.CloseOnEscape = true;
        }

        /// <summary>
        /// Opens the store page through TrackingManager with the RDMS campaign value and then
        /// closes. If OpenUrl throws, Close is never reached.
        /// </summary>
        private void butBuy_Click(Object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://licensing.example/Buy/Store", TrackingManager.CampaignRDMS);
            this.Close();
        }

        /// <summary>
        /// This handler is needed because butCancel has no DialogResult, so clicking it would not
        /// close the form without it.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void butMoreInformation_Click(Object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://licensing.example", TrackingManager.CampaignRDMS);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            //Effectue la libération des ressources managées.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel;
        private System.Windows.Forms.Label lblLicenseDate;
        private System.Windows.Forms.Button butCancel;

        private void InitializeComponent()
        {
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.butBuyLicense = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butMoreInformation = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // pictureBoxA
            this.pictureBoxA.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMS48x48;
            this.pictureBoxA.Location = new System.Drawing.Point(10, 13);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxA.TabIndex = 0;
            this.pictureBoxA.TabStop = false;
            
            // lblMessage
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(67, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(467, 35);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Your subscription has expired";
            // butBuyLicense
            this.butBuyLicense.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butBuyLicense.Location = new System.Drawing.Point(61, 51);
            this.butBuyLicense.Name = "butBuyLicense";
            this.butBuyLicense.Size = new System.Drawing.Size(329, 40);
            this.butBuyLicense.TabIndex = 2;
            this.butBuyLicense.Text = "Buy a License";
            this.butBuyLicense.UseVisualStyleBackColor = true;
            this.butBuyLicense.Click += new System.EventHandler(this.butBuy_Click);
             
            // butMoreInformation
            this.butMoreInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butMoreInformation.Location = new System.Drawing.Point(61, 97);
            this.butMoreInformation.Name = "butMoreInformation";
            this.butMoreInformation.Size = new System.Drawing.Size(329, 40);
            this.butMoreInformation.TabIndex = 3;
            this.butMoreInformation.Text = "More Information";
            this.butMoreInformation.UseVisualStyleBackColor = true;
            this.butMoreInformation.Click += new System.EventHandler(this.butMoreInformation_Click);
             
            // horizontalPanel
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 154);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(547, 38);
            this.horizontalPanel.TabIndex = 43;
            // lblLicenseDate
            this.lblLicenseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.Location = new System.Drawing.Point(12, 12);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(0, 15);
            this.lblLicenseDate.TabIndex = 0;
            // butCancel
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.Location = new System.Drawing.Point(468, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // FrmRDMSExpiredSubscriptionMessage
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(547, 192);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.butMoreInformation);
            this.Controls.Add(this.butBuyLicense);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBoxA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRDMSExpiredSubscriptionMessage";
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
