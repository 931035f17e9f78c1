namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmInstallationPathListOption
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Controls.HorizontalPanel horizontalPanel1;
        private Controls.OfficePanel officePanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreInstallationPathOptionPanel freInstallationPathOptionPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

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
            this.butOk = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.freInstallationPathOptionPanel = new Daldevel.RemoteDesktopManager.Frames.FreInstallationPathOptionPanel();
            this.officePanel1 = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.horizontalPanel1.SuspendLayout();
            this.officePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(701, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardOptionsLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader1.SubTitle = "Please enter the installation path details";
            this.freWizardHeader1.TabIndex = 3;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Installation path";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 524);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 14;
            // 
            // freInstallationPathOptionPanel
            // 
            this.freInstallationPathOptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freInstallationPathOptionPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freInstallationPathOptionPanel.Form = null;
            this.freInstallationPathOptionPanel.Location = new System.Drawing.Point(4, 4);
            this.freInstallationPathOptionPanel.Name = "freInstallationPathOptionPanel";
            this.freInstallationPathOptionPanel.Size = new System.Drawing.Size(762, 442);
            this.freInstallationPathOptionPanel.TabIndex = 15;
            // 
            // officePanel1
            // 
            this.officePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.officePanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.officePanel1.Controls.Add(this.freInstallationPathOptionPanel);
            this.officePanel1.Location = new System.Drawing.Point(6, 68);
            this.officePanel1.Name = "officePanel1";
            this.officePanel1.Padding = new System.Windows.Forms.Padding(4);
            this.officePanel1.Size = new System.Drawing.Size(770, 450);
            this.officePanel1.TabIndex = 16;
            // 
            // FrmInstallationPathListOption
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.officePanel1);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmInstallationPathListOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.officePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
