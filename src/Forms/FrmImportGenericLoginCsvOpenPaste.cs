/*
 * Collects where a CSV import of logins comes from: a file path chosen by browsing, or text pasted
 * into a box, plus an import kind from a three-item drop-down. Callers read the choice through
 * Csv, FileName, IsLoadFromFile, DataEntry and DataEntryConnectionType once the dialog closes.
 * Both radio buttons and the Shown event call SetControlStates, so only the input for the selected
 * source can be edited.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmImportGenericLoginCsvOpenPaste : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;
        private Button butCancel;
        private Button butOk;
        private Controls.HorizontalPanel horizontalPanel1;
        private Controls.OfficePanel groupBoxA;
        private RadioButton rbOpenFile;
        private TextBox txtCsvPaste;
        private RadioButton rbPasteCsvText;
        private Button butOpenCsvFile;
        private TextBox txtImportCSVFilePath;
        private ComboBox cbImportType;
        private Label lblHeaderFormatInstruction;
        private Label lblImportGenericLoginCsvInstruction;
        private Frames.FreWizardHeader freWizardHeader;


        public FrmImportGenericLoginCsvOpenPaste()
        {
            // cbImportType is only created in InitializeComponent, so this body relies on
            // DoInitializeComponent having run before it.
            this.cbImportType.Items.Clear();
            this.cbImportType.Items.Add(UIResources.lblImportDataEntryAccount);
            this.cbImportType.Items.Add(UIResources.lblImportDataEntryWeb);
            this.cbImportType.Items.Add(UIResources.lblImportCredentials);
            this.cbImportType.SelectedIndex = 0;
            // While hidden the combo keeps index 0, so DataEntry is true and the type is
            // Credential.
            this.cbImportType.Visible = ApplicationManager.IsRemoteDesktopManager;
        }

        /// <summary>
        /// Index 2 is the credentials item; indexes 0 and 1 are both data entry kinds.
        /// </summary>
        public bool DataEntry => this.cbImportType.SelectedIndex != 2;

        public DataEntryConnectionType DataEntryConnectionType
        {
            get
            {
                if (this.cbImportType.SelectedIndex == 0)
                    return DataEntryConnectionType.Credential;
                if (this.cbImportType.SelectedIndex == 1)
                    return DataEntryConnectionType.Web;
                // Reached only for index 2, where DataEntry is false.
                return DataEntryConnectionType.Default;
            }
        }


        /// <summary>
        /// Exactly one of Csv and FileName is non-null, chosen by rbOpenFile.
        /// </summary>
        public string Csv => this.IsLoadFromFile ? null : txtCsvPaste.Text;

        public string FileName => this.IsLoadFromFile ? txtImportCSVFilePath.Text : null;

        public bool IsLoadFromFile => rbOpenFile.Checked;

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with KeyCode drops modifier bits, so Shift+Escape also cancels.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void FrmImportCSVOpenPaste_Shown(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void SetControlStates()
        {
            // The path box and browse button follow the file option; the paste box follows the
            // paste option.
            txtImportCSVFilePath.Enabled = rbOpenFile.Checked;
            butOpenCsvFile.Enabled = rbOpenFile.Checked;
            txtCsvPaste.Enabled = rbPasteCsvText.Checked;
        }

        private void butOpenCsvFile_Click(object sender, EventArgs e)
        {
            // The current path is passed in, and the result replaces the path box text.
            txtImportCSVFilePath.Text = GuiHelper.OpenFile("All Files (*.csv, *.txt)|*.csv;*.txt", txtImportCSVFilePath.Text, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rbOpenFile starts checked and txtCsvPaste disabled, the same state SetControlStates
        /// gives the file source.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBoxA = new Controls.OfficePanel();
            this.lblHeaderFormatInstruction = new System.Windows.Forms.Label();
            this.lblImportGenericLoginCsvInstruction = new System.Windows.Forms.Label();
            this.cbImportType = new System.Windows.Forms.ComboBox();
            this.butOpenCsvFile = new System.Windows.Forms.Button();
            this.txtImportCSVFilePath = new System.Windows.Forms.TextBox();
            this.txtCsvPaste = new System.Windows.Forms.TextBox();
            this.rbPasteCsvText = new System.Windows.Forms.RadioButton();
            this.rbOpenFile = new System.Windows.Forms.RadioButton();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(454, 6);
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
            this.butCancel.Location = new System.Drawing.Point(543, 6);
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
            this.groupBoxA.Controls.Add(this.lblHeaderFormatInstruction);
            this.groupBoxA.Controls.Add(this.lblImportGenericLoginCsvInstruction);
            this.groupBoxA.Controls.Add(this.cbImportType);
            this.groupBoxA.Controls.Add(this.butOpenCsvFile);
            this.groupBoxA.Controls.Add(this.txtImportCSVFilePath);
            this.groupBoxA.Controls.Add(this.txtCsvPaste);
            this.groupBoxA.Controls.Add(this.rbPasteCsvText);
            this.groupBoxA.Controls.Add(this.rbOpenFile);
            this.groupBoxA.Location = new System.Drawing.Point(5, 67);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(621, 381);
            this.groupBoxA.TabIndex = 1;
            // 
            // lblHeaderFormatInstruction
            // 
            this.lblHeaderFormatInstruction.AutoSize = true;
            this.lblHeaderFormatInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderFormatInstruction.Location = new System.Drawing.Point(14, 15);
            this.lblHeaderFormatInstruction.Name = "lblHeaderFormatInstruction";
            this.lblHeaderFormatInstruction.Size = new System.Drawing.Size(154, 13);
            this.lblHeaderFormatInstruction.TabIndex = 9;
            this.lblHeaderFormatInstruction.Text = "Header format instruction";
            // 
            // lblImportGenericLoginCsvInstruction
            // 
            this.lblImportGenericLoginCsvInstruction.AutoSize = true;
            this.lblImportGenericLoginCsvInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblImportGenericLoginCsvInstruction.ForeColor = System.Drawing.Color.Navy;
            this.lblImportGenericLoginCsvInstruction.Location = new System.Drawing.Point(14, 41);
            this.lblImportGenericLoginCsvInstruction.Name = "lblImportGenericLoginCsvInstruction";
            this.lblImportGenericLoginCsvInstruction.Size = new System.Drawing.Size(271, 91);
            this.lblImportGenericLoginCsvInstruction.TabIndex = 8;
            this.lblImportGenericLoginCsvInstruction.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources.HEADER_FORMAT_INSTRUCTIONS;
            this.lblImportGenericLoginCsvInstruction.Text = "Name*, Description, Group, UserName*, Password, Url\r\n\r\nColumns can be in any order" +
    "\r\n\r\nExtra columns are ignored\r\n\r\n*mandatory";
            // 
            // cbImportType
            // 
            this.cbImportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImportType.FormattingEnabled = true;
            this.cbImportType.Location = new System.Drawing.Point(285, 9);
            this.cbImportType.Name = "cbImportType";
            this.cbImportType.Size = new System.Drawing.Size(185, 21);
            this.cbImportType.TabIndex = 5;
            this.cbImportType.Tag = "[Value]";
            // 
            // butOpenCsvFile
            // 
            this.butOpenCsvFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpenCsvFile.Location = new System.Drawing.Point(581, 173);
            this.butOpenCsvFile.Name = "butOpenCsvFile";
            this.butOpenCsvFile.Size = new System.Drawing.Size(28, 24);
            this.butOpenCsvFile.TabIndex = 2;
            this.butOpenCsvFile.Text = "...";
            this.butOpenCsvFile.UseVisualStyleBackColor = true;
            this.butOpenCsvFile.Click += new System.EventHandler(this.butOpenCsvFile_Click);
            // 
            // txtImportCSVFilePath
            // 
            this.txtImportCSVFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportCSVFilePath.Location = new System.Drawing.Point(34, 173);
            this.txtImportCSVFilePath.Name = "txtImportCSVFilePath";
            this.txtImportCSVFilePath.Size = new System.Drawing.Size(541, 21);
            this.txtImportCSVFilePath.TabIndex = 1;
            // 
            // txtCsvPaste
            // 
            this.txtCsvPaste.AcceptsReturn = true;
            this.txtCsvPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCsvPaste.Enabled = false;
            this.txtCsvPaste.Location = new System.Drawing.Point(34, 223);
            this.txtCsvPaste.Multiline = true;
            this.txtCsvPaste.Name = "txtCsvPaste";
            this.txtCsvPaste.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCsvPaste.Size = new System.Drawing.Size(541, 136);
            this.txtCsvPaste.TabIndex = 4;
            this.txtCsvPaste.WordWrap = false;
            // 
            // rbPasteCsvText
            // 
            this.rbPasteCsvText.AutoSize = true;
            this.rbPasteCsvText.Location = new System.Drawing.Point(12, 200);
            this.rbPasteCsvText.Name = "rbPasteCsvText";
            this.rbPasteCsvText.Size = new System.Drawing.Size(97, 17);
            this.rbPasteCsvText.TabIndex = 3;
            this.rbPasteCsvText.Text = "Paste CSV text";
            this.rbPasteCsvText.UseVisualStyleBackColor = true;
            this.rbPasteCsvText.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbOpenFile
            // 
            this.rbOpenFile.AutoSize = true;
            this.rbOpenFile.Checked = true;
            this.rbOpenFile.Location = new System.Drawing.Point(12, 150);
            this.rbOpenFile.Name = "rbOpenFile";
            this.rbOpenFile.Size = new System.Drawing.Size(90, 17);
            this.rbOpenFile.TabIndex = 0;
            this.rbOpenFile.TabStop = true;
            this.rbOpenFile.Text = "Open CSV file";
            this.rbOpenFile.UseVisualStyleBackColor = true;
            this.rbOpenFile.CheckedChanged += new System.EventHandler(this.CheckedChanged);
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
            this.freWizardHeader.Size = new System.Drawing.Size(631, 61);
            this.freWizardHeader.SubTitle = "Login information will be added to your current data source";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import Generic Login from CSV";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 456);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(631, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // FrmImportGenericLoginCsvOpenPaste
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(631, 494);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportGenericLoginCsvOpenPaste";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new System.EventHandler(this.FrmImportCSVOpenPaste_Shown);
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
