using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms.Aws
{
    partial class FrmAwsQuickConnect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private HorizontalPanel horizontalPanel;
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBoxD;
        private RadioButton rbPrivateKeyData;
        private RadioButton rbPrivateKeyFile;
        private GroupBox gbPrivateKeyData;
        private Button butClear;
        private Button butPaste;
        private Label lblPrivateKey;
        private Button butPrivateKey2;
        private TextBox txtPrivateKeyData;
        private PictureBox pictureBox2;
        private GroupBox gbPrivateKeyFile;
        private Label lblFileName;
        private Button butPrivateKey;
        private TextBox txtPrivateKeyFilename;
        private Label lblConnectingTo;
        private TextBox txtAwsInstanceName;
        private Label lblUserName;
        private TextBox txtUserName;
        private OpenFileDialog openFileDialog;
        private OfficePanel panel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBoxD = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.rbPrivateKeyData = new System.Windows.Forms.RadioButton();
            this.rbPrivateKeyFile = new System.Windows.Forms.RadioButton();
            this.gbPrivateKeyData = new System.Windows.Forms.GroupBox();
            this.butClear = new System.Windows.Forms.Button();
            this.butPaste = new System.Windows.Forms.Button();
            this.lblPrivateKey = new System.Windows.Forms.Label();
            this.butPrivateKey2 = new System.Windows.Forms.Button();
            this.txtPrivateKeyData = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.gbPrivateKeyFile = new System.Windows.Forms.GroupBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.butPrivateKey = new System.Windows.Forms.Button();
            this.txtPrivateKeyFilename = new System.Windows.Forms.TextBox();
            this.lblConnectingTo = new System.Windows.Forms.Label();
            this.txtAwsInstanceName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.horizontalPanel.SuspendLayout();
            this.groupBoxD.SuspendLayout();
            this.gbPrivateKeyData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbPrivateKeyFile.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardQuickConnectLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(628, 61);
            this.freWizardHeader.SubTitle = "Choose settings to perform a quick connect";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Amazon Quick Connect";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 413);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(628, 38);
            this.horizontalPanel.TabIndex = 1;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(541, 7);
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
            this.butOk.Location = new System.Drawing.Point(452, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // groupBoxD
            // 
            this.groupBoxD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxD.Controls.Add(this.rbPrivateKeyData);
            this.groupBoxD.Controls.Add(this.rbPrivateKeyFile);
            this.groupBoxD.Controls.Add(this.gbPrivateKeyData);
            this.groupBoxD.Controls.Add(this.pictureBox2);
            this.groupBoxD.Controls.Add(this.gbPrivateKeyFile);
            this.groupBoxD.Location = new System.Drawing.Point(4, 141);
            this.groupBoxD.Name = "groupBoxD";
            this.groupBoxD.Size = new System.Drawing.Size(618, 265);
            this.groupBoxD.TabIndex = 0;
            // 
            // rbPrivateKeyData
            // 
            this.rbPrivateKeyData.AutoSize = true;
            this.rbPrivateKeyData.Location = new System.Drawing.Point(66, 98);
            this.rbPrivateKeyData.Name = "rbPrivateKeyData";
            this.rbPrivateKeyData.Size = new System.Drawing.Size(104, 17);
            this.rbPrivateKeyData.TabIndex = 0;
            this.rbPrivateKeyData.TabStop = true;
            this.rbPrivateKeyData.Text = "Private key data";
            this.rbPrivateKeyData.UseVisualStyleBackColor = true;
            this.rbPrivateKeyData.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rbPrivateKeyFile
            // 
            this.rbPrivateKeyFile.AutoSize = true;
            this.rbPrivateKeyFile.Location = new System.Drawing.Point(66, 12);
            this.rbPrivateKeyFile.Name = "rbPrivateKeyFile";
            this.rbPrivateKeyFile.Size = new System.Drawing.Size(96, 17);
            this.rbPrivateKeyFile.TabIndex = 2;
            this.rbPrivateKeyFile.TabStop = true;
            this.rbPrivateKeyFile.Text = "Private key file";
            this.rbPrivateKeyFile.UseVisualStyleBackColor = true;
            this.rbPrivateKeyFile.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // gbPrivateKeyData
            // 
            this.gbPrivateKeyData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrivateKeyData.Controls.Add(this.butClear);
            this.gbPrivateKeyData.Controls.Add(this.butPaste);
            this.gbPrivateKeyData.Controls.Add(this.lblPrivateKey);
            this.gbPrivateKeyData.Controls.Add(this.butPrivateKey2);
            this.gbPrivateKeyData.Controls.Add(this.txtPrivateKeyData);
            this.gbPrivateKeyData.Location = new System.Drawing.Point(66, 114);
            this.gbPrivateKeyData.Name = "gbPrivateKeyData";
            this.gbPrivateKeyData.Size = new System.Drawing.Size(540, 141);
            this.gbPrivateKeyData.TabIndex = 1;
            this.gbPrivateKeyData.TabStop = false;
            // 
            // butClear
            // 
            this.butClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butClear.Location = new System.Drawing.Point(353, 12);
            this.butClear.Name = "butClear";
            this.butClear.Size = new System.Drawing.Size(72, 24);
            this.butClear.TabIndex = 1;
            this.butClear.Text = "Clear";
            this.butClear.Click += new System.EventHandler(this.butClear_Click);
            // 
            // butPaste
            // 
            this.butPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPaste.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butPaste.Location = new System.Drawing.Point(428, 12);
            this.butPaste.Name = "butPaste";
            this.butPaste.Size = new System.Drawing.Size(65, 24);
            this.butPaste.TabIndex = 2;
            this.butPaste.Text = "Paste";
            this.butPaste.Click += new System.EventHandler(this.butPaste_Click);
            // 
            // lblPrivateKey
            // 
            this.lblPrivateKey.AutoSize = true;
            this.lblPrivateKey.Location = new System.Drawing.Point(9, 18);
            this.lblPrivateKey.Name = "lblPrivateKey";
            this.lblPrivateKey.Size = new System.Drawing.Size(62, 13);
            this.lblPrivateKey.TabIndex = 0;
            this.lblPrivateKey.Text = "Private Key";
            // 
            // butPrivateKey2
            // 
            this.butPrivateKey2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPrivateKey2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butPrivateKey2.Location = new System.Drawing.Point(495, 12);
            this.butPrivateKey2.Name = "butPrivateKey2";
            this.butPrivateKey2.Size = new System.Drawing.Size(34, 24);
            this.butPrivateKey2.TabIndex = 3;
            this.butPrivateKey2.Text = "...";
            this.butPrivateKey2.Click += new System.EventHandler(this.butPrivateKey2_Click);
            // 
            // txtPrivateKeyData
            // 
            this.txtPrivateKeyData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrivateKeyData.Location = new System.Drawing.Point(14, 42);
            this.txtPrivateKeyData.Multiline = true;
            this.txtPrivateKeyData.Name = "txtPrivateKeyData";
            this.txtPrivateKeyData.ReadOnly = true;
            this.txtPrivateKeyData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPrivateKeyData.Size = new System.Drawing.Size(513, 86);
            this.txtPrivateKeyData.TabIndex = 4;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SshShellLarge;
            this.pictureBox2.Location = new System.Drawing.Point(17, 20);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 66;
            this.pictureBox2.TabStop = false;
            // 
            // gbPrivateKeyFile
            // 
            this.gbPrivateKeyFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrivateKeyFile.Controls.Add(this.lblFileName);
            this.gbPrivateKeyFile.Controls.Add(this.butPrivateKey);
            this.gbPrivateKeyFile.Controls.Add(this.txtPrivateKeyFilename);
            this.gbPrivateKeyFile.Location = new System.Drawing.Point(66, 30);
            this.gbPrivateKeyFile.Name = "gbPrivateKeyFile";
            this.gbPrivateKeyFile.Size = new System.Drawing.Size(540, 61);
            this.gbPrivateKeyFile.TabIndex = 3;
            this.gbPrivateKeyFile.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(9, 27);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(52, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "File name";
            // 
            // butPrivateKey
            // 
            this.butPrivateKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPrivateKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butPrivateKey.Location = new System.Drawing.Point(495, 22);
            this.butPrivateKey.Name = "butPrivateKey";
            this.butPrivateKey.Size = new System.Drawing.Size(34, 24);
            this.butPrivateKey.TabIndex = 0;
            this.butPrivateKey.Text = "...";
            this.butPrivateKey.Click += new System.EventHandler(this.butPrivateKey_Click);
            // 
            // txtPrivateKeyFilename
            // 
            this.txtPrivateKeyFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrivateKeyFilename.Location = new System.Drawing.Point(86, 24);
            this.txtPrivateKeyFilename.Name = "txtPrivateKeyFilename";
            this.txtPrivateKeyFilename.ReadOnly = true;
            this.txtPrivateKeyFilename.Size = new System.Drawing.Size(402, 21);
            this.txtPrivateKeyFilename.TabIndex = 2;
            // 
            // lblConnectingTo
            // 
            this.lblConnectingTo.AutoSize = true;
            this.lblConnectingTo.Location = new System.Drawing.Point(7, 13);
            this.lblConnectingTo.Name = "lblConnectingTo";
            this.lblConnectingTo.Size = new System.Drawing.Size(76, 13);
            this.lblConnectingTo.TabIndex = 3;
            this.lblConnectingTo.Text = "Connecting To";
            // 
            // txtAwsInstanceName
            // 
            this.txtAwsInstanceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAwsInstanceName.Location = new System.Drawing.Point(150, 10);
            this.txtAwsInstanceName.Name = "txtAwsInstanceName";
            this.txtAwsInstanceName.ReadOnly = true;
            this.txtAwsInstanceName.Size = new System.Drawing.Size(441, 21);
            this.txtAwsInstanceName.TabIndex = 4;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(7, 40);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(150, 37);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 21);
            this.txtUserName.TabIndex = 6;
            this.txtUserName.Text = "ec2-user";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.txtUserName);
            this.panel.Controls.Add(this.txtAwsInstanceName);
            this.panel.Controls.Add(this.lblUserName);
            this.panel.Controls.Add(this.lblConnectingTo);
            this.panel.Location = new System.Drawing.Point(5, 66);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(617, 69);
            this.panel.TabIndex = 7;
            // 
            // FrmAwsQuickConnect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(628, 451);
            this.Controls.Add(this.groupBoxD);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.panel);
            this.Name = "FrmAwsQuickConnect";
            this.Text = "FrmAwsQuickConnect";
            this.horizontalPanel.ResumeLayout(false);
            this.groupBoxD.ResumeLayout(false);
            this.groupBoxD.PerformLayout();
            this.gbPrivateKeyData.ResumeLayout(false);
            this.gbPrivateKeyData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbPrivateKeyFile.ResumeLayout(false);
            this.gbPrivateKeyFile.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
