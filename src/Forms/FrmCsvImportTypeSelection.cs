/*
 * Modal dialog asking how CSV data should be imported, and reporting the choice only through
 * DialogResult: Yes for credentials, Retry for account data, No for web data, and Cancel
 * otherwise. A caller shows the form, may set CsvLargeImage first, and reads the result after the
 * form closes.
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
    public class FrmCsvImportTypeSelection : FrmMessageBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBoxA;
        private Label lblMessage;


        private Daldevel.RemoteDesktopManager.Controls.CommandLink butDataEntryWeb;

        /// <summary>
        /// The body writes to lblMessage, which exists only once InitializeComponent has run
        /// through DoInitializeComponent. The resource text then replaces the designer default.
        /// </summary>
        public FrmCsvImportTypeSelection()
        {
            this.lblMessage.Text = Daldevel.RemoteDesktopManager.Properties.MsgResources.YouHaveToChooseIfYouWantToImportTheDataAsCredentialsEntryOrDataEntry;
        }

        public FrmCsvImportTypeSelection(String message)
        {
            this.lblMessage.Text = message;
        }

        public Image CsvLargeImage
        {
            set
            {
                this.pictureBoxA.Image = value;
            }
        }


        protected override String PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        /// <summary>
        /// Returns false only for lblMessage, so the message set at runtime is the one control
        /// reported as untranslatable.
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
        /// <summary>
        /// The tab order visits this button first (index 1), then the web button (2), then the
        /// account button (5), even though the account button sits between them on screen.
        /// </summary>
        private CommandLink butCredentialsEntry;
        private CommandLink butDataEntryAccount;

        private void InitializeComponent()
        {
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.butDataEntryWeb = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butCredentialsEntry = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butDataEntryAccount = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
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
            this.lblMessage.Size = new System.Drawing.Size(463, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "You have to choose if you want to import the data as \'Credentials Entry\' or \'Data" +
                " Entry\'";
            // butDataEntryWeb
            this.butDataEntryWeb.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butDataEntryWeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butDataEntryWeb.Location = new System.Drawing.Point(61, 176);
            this.butDataEntryWeb.Name = "butDataEntryWeb";
            this.butDataEntryWeb.Size = new System.Drawing.Size(295, 49);
            this.butDataEntryWeb.TabIndex = 2;
            this.butDataEntryWeb.Text = "Data Entry (Web)";
            this.butDataEntryWeb.UseVisualStyleBackColor = true;
             
            // butCredentialsEntry
            this.butCredentialsEntry.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butCredentialsEntry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butCredentialsEntry.Location = new System.Drawing.Point(63, 68);
            this.butCredentialsEntry.Name = "butCredentialsEntry";
            this.butCredentialsEntry.Size = new System.Drawing.Size(295, 48);
            this.butCredentialsEntry.TabIndex = 1;
            this.butCredentialsEntry.Text = "Credentials Entry";
            this.butCredentialsEntry.UseVisualStyleBackColor = true;
             
            // butDataEntryAccount
            this.butDataEntryAccount.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.butDataEntryAccount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butDataEntryAccount.Location = new System.Drawing.Point(61, 122);
            this.butDataEntryAccount.Name = "butDataEntryAccount";
            this.butDataEntryAccount.Size = new System.Drawing.Size(295, 48);
            this.butDataEntryAccount.TabIndex = 5;
            this.butDataEntryAccount.Text = "Data Entry (Account)";
            this.butDataEntryAccount.UseVisualStyleBackColor = true;
             
            // horizontalPanel
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 259);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(543, 38);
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
            this.butCancel.Location = new System.Drawing.Point(464, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
             
            // FrmCsvImportTypeSelection
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(543, 297);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.butDataEntryAccount);
            this.Controls.Add(this.butCredentialsEntry);
            this.Controls.Add(this.butDataEntryWeb);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBoxA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCsvImportTypeSelection";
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
