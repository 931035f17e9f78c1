namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmPasswordHistory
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
            this.components = new System.ComponentModel.Container();
            this.freWizardHeaderPasswordHistory = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butClearHistory = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.dgPasswordHistory = new System.Windows.Forms.DataGridView();
            this.bsPasswordHistory = new System.Windows.Forms.BindingSource(this.components);
            this.horizontalPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPasswordHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPasswordHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // freWizardHeaderPasswordHistory
            // 
            this.freWizardHeaderPasswordHistory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeaderPasswordHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeaderPasswordHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeaderPasswordHistory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeaderPasswordHistory.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardChangeHistoryLarge;
            this.freWizardHeaderPasswordHistory.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeaderPasswordHistory.Name = "freWizardHeaderPasswordHistory";
            this.freWizardHeaderPasswordHistory.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeaderPasswordHistory.SubTitle = "List of session passwords";
            this.freWizardHeaderPasswordHistory.TabIndex = 1;
            this.freWizardHeaderPasswordHistory.TabStop = false;
            this.freWizardHeaderPasswordHistory.Title = "Password History";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClearHistory);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 349);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // butClearHistory
            // 
            this.butClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClearHistory.Location = new System.Drawing.Point(12, 6);
            this.butClearHistory.Name = "butClearHistory";
            this.butClearHistory.Size = new System.Drawing.Size(120, 26);
            this.butClearHistory.TabIndex = 2;
            this.butClearHistory.Text = "Clear History";
            this.butClearHistory.UseVisualStyleBackColor = true;
            this.butClearHistory.Click += new System.EventHandler(this.butClearHistory_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(493, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(83, 26);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // dgPasswordHistory
            // 
            this.dgPasswordHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPasswordHistory.AutoGenerateColumns = false;
            this.dgPasswordHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPasswordHistory.DataSource = this.bsPasswordHistory;
            this.dgPasswordHistory.Location = new System.Drawing.Point(12, 67);
            this.dgPasswordHistory.Name = "dgPasswordHistory";
            this.dgPasswordHistory.Size = new System.Drawing.Size(560, 276);
            this.dgPasswordHistory.TabIndex = 0;
            this.dgPasswordHistory.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgPasswordHistory_CellPainting);
            // 
            // FrmPasswordHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(584, 387);
            this.Controls.Add(this.dgPasswordHistory);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeaderPasswordHistory);
            this.MinimumSize = new System.Drawing.Size(600, 425);
            this.Name = "FrmPasswordHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::Daldevel.RemoteDesktopManager.Properties.MsgResources.ProductName;
            this.Shown += new System.EventHandler(this.FrmPasswordHistory_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPasswordHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPasswordHistory)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.DataGridView dgPasswordHistory;
        private System.Windows.Forms.BindingSource bsPasswordHistory;
        private System.Windows.Forms.Button butClearHistory;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeaderPasswordHistory;
    }
}
