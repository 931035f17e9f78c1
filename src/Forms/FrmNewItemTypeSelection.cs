/*
 * Modal dialog letting the user choose between a sub connection of the current connection
 * (DialogResult Yes) and a new entry (No). Cancel or Escape is the third way out. The caller
 * passes the connection name and may set LargeImage before showing the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;


namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmNewItemTypeSelection : FrmMessageBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBoxA;
        private Label lblMessage;


        private Daldevel.RemoteDesktopManager.Controls.CommandLink butNewSubConnection;
        private Daldevel.RemoteDesktopManager.Controls.CommandLink butNewEntry;

        /// <summary>
        /// The name fills the {0} slot of the resource format, so "Srv1" gives a message naming
        /// Srv1. This works only because lblMessage was already created through
        /// DoInitializeComponent.
        /// </summary>
        public FrmNewItemTypeSelection(String currentConnectionName)
        {
            this.lblMessage.Text = String.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.PleaseChooseEitherToCreateASubConnectionOfXOrANewSession, currentConnectionName);
        }

        public Image LargeImage
        {
            set
            {
                this.pictureBoxA.Image = value;
            }
        }

        /// <summary>
        /// Returns false only for lblMessage, marking the formatted message label as the one
        /// control not to be translated.
        /// </summary>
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
            this.butNewSubConnection = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butNewEntry = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // pictureBoxA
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
            this.lblMessage.Size = new System.Drawing.Size(337, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "You have to choose if you want to create a sub connection of {0} or simply a new " +
                "session.";
            // butNewSubConnection
            this.butNewSubConnection.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.butNewSubConnection.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butNewSubConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butNewSubConnection.Location = new System.Drawing.Point(61, 72);
            this.butNewSubConnection.Name = "butNewSubConnection";
            this.butNewSubConnection.Size = new System.Drawing.Size(295, 49);
            this.butNewSubConnection.TabIndex = 2;
            this.butNewSubConnection.Tag = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.butNewSubConnection.Text = "New Sub Connection";
            this.butNewSubConnection.UseVisualStyleBackColor = false;
             
            // butNewEntry
            this.butNewEntry.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butNewEntry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butNewEntry.Location = new System.Drawing.Point(61, 127);
            this.butNewEntry.Name = "butNewEntry";
            this.butNewEntry.Size = new System.Drawing.Size(295, 48);
            this.butNewEntry.TabIndex = 1;
            this.butNewEntry.Text = "New Entry";
            this.butNewEntry.UseVisualStyleBackColor = true;
             
            // horizontalPanel
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 198);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(417, 38);
            this.horizontalPanel.TabIndex = 44;
            // lblLicenseDate
            this.lblLicenseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.Location = new System.Drawing.Point(12, 12);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(0, 15);
            this.lblLicenseDate.TabIndex = 0;
            // butCancel
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(338, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // FrmNewItemTypeSelection
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(417, 236);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.butNewEntry);
            this.Controls.Add(this.butNewSubConnection);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBoxA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNewItemTypeSelection";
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
