namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmSecurityProvider
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.butClose = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblSecurityType = new System.Windows.Forms.Label();
            this.lblSecurityProvider = new System.Windows.Forms.Label();
            this.cbNewSecurityProvider = new System.Windows.Forms.ComboBox();
            this.butChangeSecuritySettings = new System.Windows.Forms.LinkLabel();
            this.butCancelChange = new System.Windows.Forms.LinkLabel();
            this.butApplyChange = new System.Windows.Forms.LinkLabel();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHelp = new System.Windows.Forms.Label();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.horizontalPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(386, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 7;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityProviderLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(470, 61);
            this.freWizardHeader.SubTitle = "Select the security provider for the database encryption";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Security provider";
            // 
            // lblSecurityType
            // 
            this.lblSecurityType.AutoSize = true;
            this.lblSecurityType.Location = new System.Drawing.Point(8, 17);
            this.lblSecurityType.Name = "lblSecurityType";
            this.lblSecurityType.Size = new System.Drawing.Size(71, 13);
            this.lblSecurityType.TabIndex = 1;
            this.lblSecurityType.Text = "Security type";
            // 
            // lblSecurityProvider
            // 
            this.lblSecurityProvider.AutoSize = true;
            this.lblSecurityProvider.Location = new System.Drawing.Point(96, 17);
            this.lblSecurityProvider.Name = "lblSecurityProvider";
            this.lblSecurityProvider.Size = new System.Drawing.Size(96, 13);
            this.lblSecurityProvider.TabIndex = 2;
            this.lblSecurityProvider.Text = "lblSecurityProvider";
            // 
            // cbNewSecurityProvider
            // 
            this.cbNewSecurityProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewSecurityProvider.FormattingEnabled = true;
            this.cbNewSecurityProvider.Location = new System.Drawing.Point(99, 13);
            this.cbNewSecurityProvider.Name = "cbNewSecurityProvider";
            this.cbNewSecurityProvider.Size = new System.Drawing.Size(359, 21);
            this.cbNewSecurityProvider.TabIndex = 3;
            this.cbNewSecurityProvider.Tag = "[Value]";
            this.cbNewSecurityProvider.Visible = false;
            this.cbNewSecurityProvider.SelectedIndexChanged += new System.EventHandler(this.cbNewSecurityProvider_SelectedIndexChanged);
            // 
            // butChangeSecuritySettings
            // 
            this.butChangeSecuritySettings.AutoSize = true;
            this.butChangeSecuritySettings.Location = new System.Drawing.Point(96, 48);
            this.butChangeSecuritySettings.Name = "butChangeSecuritySettings";
            this.butChangeSecuritySettings.Size = new System.Drawing.Size(126, 13);
            this.butChangeSecuritySettings.TabIndex = 4;
            this.butChangeSecuritySettings.TabStop = true;
            this.butChangeSecuritySettings.Text = "Change security settings";
            this.butChangeSecuritySettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butEdit_LinkClicked);
            // 
            // butCancelChange
            // 
            this.butCancelChange.AutoSize = true;
            this.butCancelChange.Location = new System.Drawing.Point(160, 48);
            this.butCancelChange.Name = "butCancelChange";
            this.butCancelChange.Size = new System.Drawing.Size(39, 13);
            this.butCancelChange.TabIndex = 6;
            this.butCancelChange.TabStop = true;
            this.butCancelChange.Text = "Cancel";
            this.butCancelChange.Visible = false;
            this.butCancelChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCancelChange_LinkClicked);
            // 
            // butApplyChange
            // 
            this.butApplyChange.AutoSize = true;
            this.butApplyChange.Location = new System.Drawing.Point(98, 48);
            this.butApplyChange.Name = "butApplyChange";
            this.butApplyChange.Size = new System.Drawing.Size(34, 13);
            this.butApplyChange.TabIndex = 5;
            this.butApplyChange.TabStop = true;
            this.butApplyChange.Text = "Apply";
            this.butApplyChange.Visible = false;
            this.butApplyChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butSaveChange_LinkClicked);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 230);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(470, 38);
            this.horizontalPanel1.TabIndex = 12;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.InformationLarge;
            this.pictureBox1.Location = new System.Drawing.Point(45, 79);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // lblHelp
            // 
            this.lblHelp.ForeColor = System.Drawing.Color.Navy;
            this.lblHelp.Location = new System.Drawing.Point(100, 82);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(355, 59);
            this.lblHelp.TabIndex = 14;
            this.lblHelp.Tag = "[Value]";
            this.lblHelp.Text = "Help";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.lblHelp);
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.cbNewSecurityProvider);
            this.panel.Controls.Add(this.butApplyChange);
            this.panel.Controls.Add(this.lblSecurityType);
            this.panel.Controls.Add(this.butCancelChange);
            this.panel.Controls.Add(this.lblSecurityProvider);
            this.panel.Controls.Add(this.butChangeSecuritySettings);
            this.panel.Location = new System.Drawing.Point(3, 65);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(463, 161);
            this.panel.TabIndex = 15;
            // 
            // FrmSecurityProvider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(470, 268);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.Name = "FrmSecurityProvider";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmSecurityProvider_Load);
            this.horizontalPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Label lblSecurityType;
        private System.Windows.Forms.Label lblSecurityProvider;
        private System.Windows.Forms.ComboBox cbNewSecurityProvider;
        private System.Windows.Forms.LinkLabel butChangeSecuritySettings;
        private System.Windows.Forms.LinkLabel butCancelChange;
        private System.Windows.Forms.LinkLabel butApplyChange;
        private Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblHelp;
        private Controls.OfficePanel panel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
