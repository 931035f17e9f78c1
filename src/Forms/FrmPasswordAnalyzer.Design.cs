/*
 * Lays out the password analyzer window: a header band at the top, a bottom panel with edit,
 * show-all, forbidden-password and close buttons, and a tab control holding three read-only grids,
 * each bound to its own binding source. Double-clicks, cell painting, the checkbox, the buttons
 * and the Shown event are wired to handlers in the other part of the class. The Close button is
 * also the cancel button, so Escape closes the form.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmPasswordAnalyzerReport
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
            // Only the binding sources and the tooltip are registered in components; the grids and
            // other controls are released through the form's own disposal in base.Dispose.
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
            this.components = new System.ComponentModel.Container();
            this.bsSession = new System.Windows.Forms.BindingSource(this.components);
            this.bsDataEntry = new System.Windows.Forms.BindingSource(this.components);
            this.bsCredential = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cbShowAll = new System.Windows.Forms.CheckBox();
            this.butEdit = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSession = new System.Windows.Forms.TabPage();
            this.dgSession = new System.Windows.Forms.DataGridView();
            this.tpDataEntry = new System.Windows.Forms.TabPage();
            this.dgDataEntry = new System.Windows.Forms.DataGridView();
            this.tpCredential = new System.Windows.Forms.TabPage();
            this.dgCredential = new System.Windows.Forms.DataGridView();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butForbiddenPassword = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bsSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCredential)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpSession.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSession)).BeginInit();
            this.tpDataEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).BeginInit();
            this.tpCredential.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCredential)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbShowAll
            // 
            this.cbShowAll.AutoSize = true;
            this.cbShowAll.Checked = true;
            this.cbShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowAll.Location = new System.Drawing.Point(46, 11);
            this.cbShowAll.Name = "cbShowAll";
            this.cbShowAll.Size = new System.Drawing.Size(70, 19);
            this.cbShowAll.TabIndex = 1;
            this.cbShowAll.Text = "Show all";
            this.toolTip.SetToolTip(this.cbShowAll, "Shows or hides entries without stored passwords");
            this.cbShowAll.UseVisualStyleBackColor = true;
            this.cbShowAll.CheckedChanged += new System.EventHandler(this.cbShowAll_CheckedChanged);
            // 
            // butEdit
            // 
            this.butEdit.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
            this.butEdit.Location = new System.Drawing.Point(12, 6);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(28, 24);
            this.butEdit.TabIndex = 0;
            this.toolTip.SetToolTip(this.butEdit, "Edit the current entry");
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(701, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "&Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpSession);
            this.tabControl.Controls.Add(this.tpDataEntry);
            this.tabControl.Controls.Add(this.tpCredential);
            this.tabControl.Location = new System.Drawing.Point(8, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(769, 452);
            this.tabControl.TabIndex = 0;
            // 
            // tpSession
            // 
            this.tpSession.Controls.Add(this.dgSession);
            this.tpSession.Location = new System.Drawing.Point(4, 22);
            this.tpSession.Name = "tpSession";
            this.tpSession.Padding = new System.Windows.Forms.Padding(3);
            this.tpSession.Size = new System.Drawing.Size(761, 426);
            this.tpSession.TabIndex = 0;
            this.tpSession.Text = "Session";
            this.tpSession.UseVisualStyleBackColor = true;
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
            this.dgSession.Size = new System.Drawing.Size(745, 414);
            this.dgSession.TabIndex = 0;
            this.dgSession.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            this.dgSession.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgSession_CellPainting);
            // 
            // tpDataEntry
            // 
            this.tpDataEntry.Controls.Add(this.dgDataEntry);
            this.tpDataEntry.Location = new System.Drawing.Point(4, 22);
            this.tpDataEntry.Name = "tpDataEntry";
            this.tpDataEntry.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataEntry.Size = new System.Drawing.Size(761, 426);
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
            this.dgDataEntry.Size = new System.Drawing.Size(745, 414);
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
            this.tpCredential.Size = new System.Drawing.Size(761, 426);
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
            this.dgCredential.Size = new System.Drawing.Size(745, 414);
            this.dgCredential.TabIndex = 24;
            this.dgCredential.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            this.dgCredential.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgCredential_CellPainting);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPasswordAnalyserLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader.SubTitle = "Analyze password strength && expiration";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Password analyzer";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butForbiddenPassword);
            this.horizontalPanel1.Controls.Add(this.cbShowAll);
            this.horizontalPanel1.Controls.Add(this.butEdit);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 524);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.PaintAsHeader = false;
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // butForbiddenPassword
            // 
            this.butForbiddenPassword.Location = new System.Drawing.Point(163, 7);
            this.butForbiddenPassword.Name = "butForbiddenPassword";
            this.butForbiddenPassword.Size = new System.Drawing.Size(125, 24);
            this.butForbiddenPassword.TabIndex = 3;
            this.butForbiddenPassword.Text = "Forbidden Password";
            this.butForbiddenPassword.UseVisualStyleBackColor = true;
            this.butForbiddenPassword.Click += new System.EventHandler(this.butForbiddenPassword_Click);
            // 
            // FrmPasswordAnalyzerReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmPasswordAnalyzerReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password Analyzer";
            this.Shown += new System.EventHandler(this.FrmPasswordAnalyzer_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bsSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCredential)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpSession.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSession)).EndInit();
            this.tpDataEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).EndInit();
            this.tpCredential.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCredential)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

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
        private System.Windows.Forms.CheckBox cbShowAll;
        private System.Windows.Forms.Button butEdit;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button butForbiddenPassword;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
