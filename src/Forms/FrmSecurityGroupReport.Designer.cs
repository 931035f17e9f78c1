namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmSecurityGroupReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butClose;
        private Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.DataGridView dgSession;
        private System.Windows.Forms.BindingSource bsSession;
        private System.Windows.Forms.BindingSource bsDataEntry;
        private System.Windows.Forms.BindingSource bsCredential;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpSession;
        private System.Windows.Forms.TabPage tpDataEntry;
        private System.Windows.Forms.TabPage tpCredential;
        private System.Windows.Forms.DataGridView dgDataEntry;
        private System.Windows.Forms.DataGridView dgCredential;
        private System.Windows.Forms.Button butEdit;
        private System.Windows.Forms.TabPage tpVPN;
        private System.Windows.Forms.DataGridView dgVPN;
        private System.Windows.Forms.BindingSource bsVPN;
        private System.Windows.Forms.TabPage tpMacroScriptTool;
        private System.Windows.Forms.DataGridView dgMacrosScriptsTools;
        private System.Windows.Forms.BindingSource bsMacroScriptTool;
        private Frames.FreWizardHeader freWizardHeader;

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
            this.components = new System.ComponentModel.Container();
            this.butClose = new System.Windows.Forms.Button();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.butEdit = new System.Windows.Forms.Button();
            this.dgSession = new System.Windows.Forms.DataGridView();
            this.bsSession = new System.Windows.Forms.BindingSource(this.components);
            this.bsDataEntry = new System.Windows.Forms.BindingSource(this.components);
            this.bsCredential = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSession = new System.Windows.Forms.TabPage();
            this.tpDataEntry = new System.Windows.Forms.TabPage();
            this.dgDataEntry = new System.Windows.Forms.DataGridView();
            this.tpCredential = new System.Windows.Forms.TabPage();
            this.dgCredential = new System.Windows.Forms.DataGridView();
            this.tpVPN = new System.Windows.Forms.TabPage();
            this.dgVPN = new System.Windows.Forms.DataGridView();
            this.bsVPN = new System.Windows.Forms.BindingSource(this.components);
            this.tpMacroScriptTool = new System.Windows.Forms.TabPage();
            this.dgMacrosScriptsTools = new System.Windows.Forms.DataGridView();
            this.bsMacroScriptTool = new System.Windows.Forms.BindingSource(this.components);
            this.horizontalPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCredential)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpSession.SuspendLayout();
            this.tpDataEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).BeginInit();
            this.tpCredential.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCredential)).BeginInit();
            this.tpVPN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVPN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsVPN)).BeginInit();
            this.tpMacroScriptTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMacrosScriptsTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroScriptTool)).BeginInit();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(501, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "&Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityGroupsLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader.SubTitle = "Report of effective user permissions for each entry";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Security Group Report";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butEdit);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 344);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // butEdit
            // 
            this.butEdit.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
            this.butEdit.Location = new System.Drawing.Point(12, 6);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(28, 24);
            this.butEdit.TabIndex = 0;
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
            // 
            // dgSession
            // 
            this.dgSession.AllowUserToAddRows = false;
            this.dgSession.AllowUserToDeleteRows = false;
            this.dgSession.AllowUserToResizeRows = false;
            this.dgSession.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSession.AutoGenerateColumns = false;
            this.dgSession.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgSession.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSession.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgSession.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSession.DataSource = this.bsSession;
            this.dgSession.Location = new System.Drawing.Point(8, 6);
            this.dgSession.Name = "dgSession";
            this.dgSession.ReadOnly = true;
            this.dgSession.RowHeadersVisible = false;
            this.dgSession.RowTemplate.Height = 18;
            this.dgSession.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSession.Size = new System.Drawing.Size(545, 234);
            this.dgSession.TabIndex = 0;
            this.dgSession.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            this.dgSession.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgSession_CellPainting);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpSession);
            this.tabControl.Controls.Add(this.tpDataEntry);
            this.tabControl.Controls.Add(this.tpCredential);
            this.tabControl.Controls.Add(this.tpVPN);
            this.tabControl.Controls.Add(this.tpMacroScriptTool);
            this.tabControl.Location = new System.Drawing.Point(8, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(569, 272);
            this.tabControl.TabIndex = 0;
            // 
            // tpSession
            // 
            this.tpSession.Controls.Add(this.dgSession);
            this.tpSession.Location = new System.Drawing.Point(4, 22);
            this.tpSession.Name = "tpSession";
            this.tpSession.Padding = new System.Windows.Forms.Padding(3);
            this.tpSession.Size = new System.Drawing.Size(561, 246);
            this.tpSession.TabIndex = 0;
            this.tpSession.Text = "Session";
            this.tpSession.UseVisualStyleBackColor = true;
            // 
            // tpDataEntry
            // 
            this.tpDataEntry.Controls.Add(this.dgDataEntry);
            this.tpDataEntry.Location = new System.Drawing.Point(4, 22);
            this.tpDataEntry.Name = "tpDataEntry";
            this.tpDataEntry.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataEntry.Size = new System.Drawing.Size(561, 246);
            this.tpDataEntry.TabIndex = 1;
            this.tpDataEntry.Text = "Data Entry";
            this.tpDataEntry.UseVisualStyleBackColor = true;
            // 
            // dgDataEntry
            // 
            this.dgDataEntry.AllowUserToAddRows = false;
            this.dgDataEntry.AllowUserToDeleteRows = false;
            this.dgDataEntry.AllowUserToResizeRows = false;
            this.dgDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDataEntry.AutoGenerateColumns = false;
            this.dgDataEntry.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgDataEntry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDataEntry.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgDataEntry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDataEntry.DataSource = this.bsDataEntry;
            this.dgDataEntry.Location = new System.Drawing.Point(8, 6);
            this.dgDataEntry.Name = "dgDataEntry";
            this.dgDataEntry.ReadOnly = true;
            this.dgDataEntry.RowHeadersVisible = false;
            this.dgDataEntry.RowTemplate.Height = 18;
            this.dgDataEntry.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDataEntry.Size = new System.Drawing.Size(545, 234);
            this.dgDataEntry.TabIndex = 24;
            this.dgDataEntry.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            this.dgDataEntry.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgDataEntry_CellPainting);
            // 
            // tpCredential
            // 
            this.tpCredential.Controls.Add(this.dgCredential);
            this.tpCredential.Location = new System.Drawing.Point(4, 22);
            this.tpCredential.Name = "tpCredential";
            this.tpCredential.Padding = new System.Windows.Forms.Padding(3);
            this.tpCredential.Size = new System.Drawing.Size(561, 246);
            this.tpCredential.TabIndex = 2;
            this.tpCredential.Text = "Credential";
            this.tpCredential.UseVisualStyleBackColor = true;
            // 
            // dgCredential
            // 
            this.dgCredential.AllowUserToAddRows = false;
            this.dgCredential.AllowUserToDeleteRows = false;
            this.dgCredential.AllowUserToResizeRows = false;
            this.dgCredential.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgCredential.AutoGenerateColumns = false;
            this.dgCredential.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgCredential.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCredential.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgCredential.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCredential.DataSource = this.bsCredential;
            this.dgCredential.Location = new System.Drawing.Point(8, 6);
            this.dgCredential.Name = "dgCredential";
            this.dgCredential.ReadOnly = true;
            this.dgCredential.RowHeadersVisible = false;
            this.dgCredential.RowTemplate.Height = 18;
            this.dgCredential.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgCredential.Size = new System.Drawing.Size(545, 234);
            this.dgCredential.TabIndex = 24;
            this.dgCredential.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            this.dgCredential.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgCredential_CellPainting);
            // 
            // tpVPN
            // 
            this.tpVPN.Controls.Add(this.dgVPN);
            this.tpVPN.Location = new System.Drawing.Point(4, 22);
            this.tpVPN.Name = "tpVPN";
            this.tpVPN.Padding = new System.Windows.Forms.Padding(3);
            this.tpVPN.Size = new System.Drawing.Size(561, 246);
            this.tpVPN.TabIndex = 3;
            this.tpVPN.Text = "VPN";
            this.tpVPN.UseVisualStyleBackColor = true;
            // 
            // dgVPN
            // 
            this.dgVPN.AllowUserToAddRows = false;
            this.dgVPN.AllowUserToDeleteRows = false;
            this.dgVPN.AllowUserToResizeRows = false;
            this.dgVPN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgVPN.AutoGenerateColumns = false;
            this.dgVPN.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgVPN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgVPN.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgVPN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgVPN.DataSource = this.bsVPN;
            this.dgVPN.Location = new System.Drawing.Point(8, 6);
            this.dgVPN.Name = "dgVPN";
            this.dgVPN.ReadOnly = true;
            this.dgVPN.RowHeadersVisible = false;
            this.dgVPN.RowTemplate.Height = 18;
            this.dgVPN.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgVPN.Size = new System.Drawing.Size(545, 234);
            this.dgVPN.TabIndex = 25;
            this.dgVPN.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgVPN_CellPainting);
            // 
            // tpMacroScriptTool
            // 
            this.tpMacroScriptTool.Controls.Add(this.dgMacrosScriptsTools);
            this.tpMacroScriptTool.Location = new System.Drawing.Point(4, 22);
            this.tpMacroScriptTool.Name = "tpMacroScriptTool";
            this.tpMacroScriptTool.Padding = new System.Windows.Forms.Padding(3);
            this.tpMacroScriptTool.Size = new System.Drawing.Size(561, 246);
            this.tpMacroScriptTool.TabIndex = 4;
            this.tpMacroScriptTool.Text = "Macros/Scripts/Tools";
            this.tpMacroScriptTool.UseVisualStyleBackColor = true;
            // 
            // dgMacrosScriptsTools
            // 
            this.dgMacrosScriptsTools.AllowUserToAddRows = false;
            this.dgMacrosScriptsTools.AllowUserToDeleteRows = false;
            this.dgMacrosScriptsTools.AllowUserToResizeRows = false;
            this.dgMacrosScriptsTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgMacrosScriptsTools.AutoGenerateColumns = false;
            this.dgMacrosScriptsTools.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgMacrosScriptsTools.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgMacrosScriptsTools.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgMacrosScriptsTools.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMacrosScriptsTools.DataSource = this.bsMacroScriptTool;
            this.dgMacrosScriptsTools.Location = new System.Drawing.Point(8, 6);
            this.dgMacrosScriptsTools.Name = "dgMacrosScriptsTools";
            this.dgMacrosScriptsTools.ReadOnly = true;
            this.dgMacrosScriptsTools.RowHeadersVisible = false;
            this.dgMacrosScriptsTools.RowTemplate.Height = 18;
            this.dgMacrosScriptsTools.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgMacrosScriptsTools.Size = new System.Drawing.Size(545, 234);
            this.dgMacrosScriptsTools.TabIndex = 26;
            this.dgMacrosScriptsTools.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgMacrosScriptsTools_CellPainting);
            // 
            // FrmSecurityGroupReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(584, 382);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 420);
            this.Name = "FrmSecurityGroupReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Security Group Report";
            this.Shown += new System.EventHandler(this.FrmSecurityGroupReport_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCredential)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpSession.ResumeLayout(false);
            this.tpDataEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).EndInit();
            this.tpCredential.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCredential)).EndInit();
            this.tpVPN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgVPN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsVPN)).EndInit();
            this.tpMacroScriptTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMacrosScriptsTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroScriptTool)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
