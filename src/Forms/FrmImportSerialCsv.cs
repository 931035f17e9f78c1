/*
 * Asks for the path of a CSV or text file of serial entries, showing the expected header columns,
 * and exposes the path as FileName. The OK button is enabled only while the typed or browsed path
 * points to an existing file, and this is rechecked on every text change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportSerialCsv : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBoxA;
        private System.Windows.Forms.Button butOpenCsvFile;
        private System.Windows.Forms.TextBox txtImportCSVFilePath;
        private System.Windows.Forms.Label lblHeaderFormatInstruction;
        private System.Windows.Forms.Label lblImportSerialCsvInstruction;
        private System.Windows.Forms.Label lblFileName;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Returns the text box contents as typed; the existence check is used only for enabling
        /// OK.
        /// </summary>
        public string FileName
        {
            get { return txtImportCSVFilePath.Text; }
        }

        public FrmImportSerialCsv()
        {
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

        }

        /// <summary>
        /// Escape and Return set DialogResult directly, which closes the modal dialog, and return
        /// true so base key handling does not also run. Other keys go to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                DialogResult = DialogResult.OK;
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void SetControlStates()
        {
            // File.Exists returns false for an empty or invalid path, so OK starts disabled until
            // a real file is given.
            this.butOk.Enabled = File.Exists(this.txtImportCSVFilePath.Text);
        }

        private void butOpenCsvFile_Click(object sender, EventArgs e)
        {
            // The current path is passed as the starting point. Assigning the result fires
            // TextChanged, which refreshes the OK button.
            this.txtImportCSVFilePath.Text = GuiHelper.OpenFile("All Files (*.csv, *.txt)|*.csv;*.txt", this.txtImportCSVFilePath.Text, true);
        }

        private void txtImportCSVFilePath_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblHeaderFormatInstruction = new System.Windows.Forms.Label();
            this.lblImportSerialCsvInstruction = new System.Windows.Forms.Label();
            this.butOpenCsvFile = new System.Windows.Forms.Button();
            this.txtImportCSVFilePath = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(328, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(417, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.lblFileName);
            this.groupBoxA.Controls.Add(this.lblHeaderFormatInstruction);
            this.groupBoxA.Controls.Add(this.lblImportSerialCsvInstruction);
            this.groupBoxA.Controls.Add(this.butOpenCsvFile);
            this.groupBoxA.Controls.Add(this.txtImportCSVFilePath);
            this.groupBoxA.Location = new System.Drawing.Point(3, 67);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(497, 210);
            this.groupBoxA.TabIndex = 1;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(9, 21);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(49, 13);
            this.lblFileName.TabIndex = 10;
            this.lblFileName.Text = "Filename";
            // 
            // lblHeaderFormatInstruction
            // 
            this.lblHeaderFormatInstruction.AutoSize = true;
            this.lblHeaderFormatInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHeaderFormatInstruction.Location = new System.Drawing.Point(66, 61);
            this.lblHeaderFormatInstruction.Name = "lblHeaderFormatInstruction";
            this.lblHeaderFormatInstruction.Size = new System.Drawing.Size(154, 13);
            this.lblHeaderFormatInstruction.TabIndex = 9;
            this.lblHeaderFormatInstruction.Text = "Header format instruction";
            // 
            // lblImportSerialCsvInstruction
            // 
            this.lblImportSerialCsvInstruction.AutoSize = true;
            this.lblImportSerialCsvInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblImportSerialCsvInstruction.ForeColor = System.Drawing.Color.Navy;
            this.lblImportSerialCsvInstruction.Location = new System.Drawing.Point(66, 87);
            this.lblImportSerialCsvInstruction.Name = "lblImportSerialCsvInstruction";
            this.lblImportSerialCsvInstruction.Size = new System.Drawing.Size(224, 91);
            this.lblImportSerialCsvInstruction.TabIndex = 8;
            this.lblImportSerialCsvInstruction.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblImportSerialCsvInstruction.Text = "Software*, Version, RegistrationName, Serial\r\n\r\nColumns can be in any order\r\n\r\nExtra columns are ignored\r\n\r\n*mandatory";
            // 
            // butOpenCsvFile
            // 
            this.butOpenCsvFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpenCsvFile.Location = new System.Drawing.Point(462, 17);
            this.butOpenCsvFile.Name = "butOpenCsvFile";
            this.butOpenCsvFile.Size = new System.Drawing.Size(29, 23);
            this.butOpenCsvFile.TabIndex = 2;
            this.butOpenCsvFile.Text = "...";
            this.butOpenCsvFile.UseVisualStyleBackColor = true;
            this.butOpenCsvFile.Click += new System.EventHandler(this.butOpenCsvFile_Click);
            // 
            // txtImportCSVFilePath
            // 
            this.txtImportCSVFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportCSVFilePath.Location = new System.Drawing.Point(64, 18);
            this.txtImportCSVFilePath.Name = "txtImportCSVFilePath";
            this.txtImportCSVFilePath.Size = new System.Drawing.Size(393, 21);
            this.txtImportCSVFilePath.TabIndex = 1;
            this.txtImportCSVFilePath.TextChanged += new System.EventHandler(this.txtImportCSVFilePath_TextChanged);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardImportLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(505, 61);
            this.freWizardHeader.SubTitle = "Bulk Serial Data Entry creation";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import Serials from CSV";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 283);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(505, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // FrmImportSerialCsv
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(505, 321);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportSerialCsv";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
