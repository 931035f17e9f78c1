using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmAzureStorageBrowser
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.tsToolBar = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
            this.lblAccount = new System.Windows.Forms.ToolStripLabel();
            this.cbAccount = new System.Windows.Forms.ToolStripComboBox();
            this.horizontalPanel1.SuspendLayout();
            this.tsToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(458, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(369, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.AzureContainerLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(545, 61);
            this.freWizardHeader.SubTitle = "Please select a file";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Browse Azure Storage";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 341);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(545, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // tsToolBar
            // 
            this.tsToolBar.ClickThrough = true;
            this.tsToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAccount,
            this.cbAccount});
            this.tsToolBar.Location = new System.Drawing.Point(0, 61);
            this.tsToolBar.Name = "tsToolBar";
            this.tsToolBar.Size = new System.Drawing.Size(545, 25);
            this.tsToolBar.TabIndex = 6;
            this.tsToolBar.Text = " ";
            // 
            // lblAccount
            // 
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(52, 22);
            this.lblAccount.Text = "Account";
            // 
            // cbAccount
            // 
            this.cbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccount.Name = "cbAccount";
            this.cbAccount.Size = new System.Drawing.Size(250, 25);
            this.cbAccount.Tag = "[Value]";
            this.cbAccount.SelectedIndexChanged += new System.EventHandler(this.cbAccount_SelectedIndexChanged);
            // 
            // FrmAzureStorageBrowser
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(545, 379);
            this.Controls.Add(this.tsToolBar);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureStorageBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.tsToolBar.ResumeLayout(false);
            this.tsToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Controls.HorizontalPanel horizontalPanel1;
        private ToolStripEx tsToolBar;
        private System.Windows.Forms.ToolStripLabel lblAccount;
        private System.Windows.Forms.ToolStripComboBox cbAccount;
        private FreEmbeddedFileExplorerAddOn freEmbeddedFileExplorerAddOn;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
