using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmRemoteApp
    {
        private System.ComponentModel.IContainer components;

        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Button butCancel;
        private Button butOk;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpProperties;
        private System.Windows.Forms.PictureBox imIcon;
        private System.Windows.Forms.TextBox txtRemoteAppProgramName;
        private System.Windows.Forms.Label lblRemoteAppProgramName;
        private TextBox txtAlias;
        private Label lblAlias;
        private TextBox txtLocation;
        private Label lblLocation;
        private Button butBrowse;
        private GroupBox gbCommandLineArguments;
        private RadioButton rbDoNotAllowCommandLineArguments;
        private TextBox txtCommandLineArguments;
        private RadioButton rbAlwaysUseTheFollowingCommandLineArguments;
        private RadioButton rbAllowAnyCommandLineArguments;
        private SeparatorLine separatorLine1;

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
            horizontalPanel1 = new HorizontalPanel();
            butOk = new Button();
            butCancel = new Button();
            tabControl = new TabControl();
            tpProperties = new TabPage();
            gbCommandLineArguments = new GroupBox();
            txtCommandLineArguments = new TextBox();
            rbAlwaysUseTheFollowingCommandLineArguments = new RadioButton();
            rbAllowAnyCommandLineArguments = new RadioButton();
            rbDoNotAllowCommandLineArguments = new RadioButton();
            butBrowse = new Button();
            txtAlias = new TextBox();
            lblAlias = new Label();
            txtLocation = new TextBox();
            lblLocation = new Label();
            txtRemoteAppProgramName = new TextBox();
            lblRemoteAppProgramName = new Label();
            imIcon = new PictureBox();
            separatorLine1 = new SeparatorLine();
            horizontalPanel1.SuspendLayout();
            tabControl.SuspendLayout();
            tpProperties.SuspendLayout();
            gbCommandLineArguments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imIcon)).BeginInit();
            SuspendLayout();
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 372);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(448, 38);
            horizontalPanel1.TabIndex = 1;
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new System.Drawing.Point(268, 6);
            butOk.Name = "butOk";
            butOk.Size = new System.Drawing.Size(83, 26);
            butOk.TabIndex = 0;
            butOk.Text = "OK";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += new System.EventHandler(butOk_Click);
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(357, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(83, 26);
            butCancel.TabIndex = 1;
            butCancel.Text = @"Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl.Controls.Add(tpProperties);
            tabControl.Location = new System.Drawing.Point(8, 9);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(434, 354);
            tabControl.TabIndex = 0;
            // 
            // tpProperties
            // 
            tpProperties.Controls.Add(gbCommandLineArguments);
            tpProperties.Controls.Add(butBrowse);
            tpProperties.Controls.Add(txtAlias);
            tpProperties.Controls.Add(lblAlias);
            tpProperties.Controls.Add(txtLocation);
            tpProperties.Controls.Add(lblLocation);
            tpProperties.Controls.Add(txtRemoteAppProgramName);
            tpProperties.Controls.Add(lblRemoteAppProgramName);
            tpProperties.Controls.Add(imIcon);
            tpProperties.Controls.Add(separatorLine1);
            tpProperties.Location = new System.Drawing.Point(4, 22);
            tpProperties.Name = "tpProperties";
            tpProperties.Padding = new Padding(3);
            tpProperties.Size = new System.Drawing.Size(426, 328);
            tpProperties.TabIndex = 0;
            tpProperties.Text = @"Properties";
            tpProperties.UseVisualStyleBackColor = true;
            // 
            // gbCommandLineArguments
            // 
            gbCommandLineArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            gbCommandLineArguments.Controls.Add(txtCommandLineArguments);
            gbCommandLineArguments.Controls.Add(rbAlwaysUseTheFollowingCommandLineArguments);
            gbCommandLineArguments.Controls.Add(rbAllowAnyCommandLineArguments);
            gbCommandLineArguments.Controls.Add(rbDoNotAllowCommandLineArguments);
            gbCommandLineArguments.Location = new System.Drawing.Point(17, 180);
            gbCommandLineArguments.Name = "gbCommandLineArguments";
            gbCommandLineArguments.Size = new System.Drawing.Size(399, 134);
            gbCommandLineArguments.TabIndex = 4;
            gbCommandLineArguments.TabStop = false;
            gbCommandLineArguments.Text = @"Command-line arguments";
            // 
            // txtCommandLineArguments
            // 
            txtCommandLineArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            txtCommandLineArguments.Location = new System.Drawing.Point(44, 98);
            txtCommandLineArguments.Name = "txtCommandLineArguments";
            txtCommandLineArguments.Size = new System.Drawing.Size(349, 21);
            txtCommandLineArguments.TabIndex = 3;
            // 
            // rbAlwaysUseTheFollowingCommandLineArguments
            // 
            rbAlwaysUseTheFollowingCommandLineArguments.AutoSize = true;
            rbAlwaysUseTheFollowingCommandLineArguments.Location = new System.Drawing.Point(22, 75);
            rbAlwaysUseTheFollowingCommandLineArguments.Name = "rbAlwaysUseTheFollowingCommandLineArguments";
            rbAlwaysUseTheFollowingCommandLineArguments.Size = new System.Drawing.Size(265, 17);
            rbAlwaysUseTheFollowingCommandLineArguments.TabIndex = 2;
            rbAlwaysUseTheFollowingCommandLineArguments.TabStop = true;
            rbAlwaysUseTheFollowingCommandLineArguments.Text = @"Always use the following command-line arguments";
            rbAlwaysUseTheFollowingCommandLineArguments.UseVisualStyleBackColor = true;
            rbAlwaysUseTheFollowingCommandLineArguments.CheckedChanged += new System.EventHandler(CheckedChanged);
            // 
            // rbAllowAnyCommandLineArguments
            // 
            rbAllowAnyCommandLineArguments.AutoSize = true;
            rbAllowAnyCommandLineArguments.Location = new System.Drawing.Point(22, 52);
            rbAllowAnyCommandLineArguments.Name = "rbAllowAnyCommandLineArguments";
            rbAllowAnyCommandLineArguments.Size = new System.Drawing.Size(193, 17);
            rbAllowAnyCommandLineArguments.TabIndex = 1;
            rbAllowAnyCommandLineArguments.TabStop = true;
            rbAllowAnyCommandLineArguments.Text = @"Allow any command-line arguments";
            rbAllowAnyCommandLineArguments.UseVisualStyleBackColor = true;
            rbAllowAnyCommandLineArguments.CheckedChanged += new System.EventHandler(CheckedChanged);
            // 
            // rbDoNotAllowCommandLineArguments
            // 
            rbDoNotAllowCommandLineArguments.AutoSize = true;
            rbDoNotAllowCommandLineArguments.Checked = true;
            rbDoNotAllowCommandLineArguments.Location = new System.Drawing.Point(22, 29);
            rbDoNotAllowCommandLineArguments.Name = "rbDoNotAllowCommandLineArguments";
            rbDoNotAllowCommandLineArguments.Size = new System.Drawing.Size(206, 17);
            rbDoNotAllowCommandLineArguments.TabIndex = 0;
            rbDoNotAllowCommandLineArguments.TabStop = true;
            rbDoNotAllowCommandLineArguments.Text = @"Do not allow command-line arguments";
            rbDoNotAllowCommandLineArguments.UseVisualStyleBackColor = true;
            rbDoNotAllowCommandLineArguments.CheckedChanged += new System.EventHandler(CheckedChanged);
            // 
            // butBrowse
            // 
            butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            butBrowse.Location = new System.Drawing.Point(388, 106);
            butBrowse.Name = "butBrowse";
            butBrowse.Size = new System.Drawing.Size(28, 22);
            butBrowse.TabIndex = 2;
            butBrowse.Text = @"...";
            butBrowse.UseVisualStyleBackColor = true;
            butBrowse.Click += new System.EventHandler(butBrowse_Click);
            // 
            // txtAlias
            // 
            txtAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            txtAlias.Location = new System.Drawing.Point(17, 153);
            txtAlias.Name = "txtAlias";
            txtAlias.Size = new System.Drawing.Size(365, 21);
            txtAlias.TabIndex = 3;
            // 
            // lblAlias
            // 
            lblAlias.AutoSize = true;
            lblAlias.Location = new System.Drawing.Point(14, 137);
            lblAlias.Name = "lblAlias";
            lblAlias.Size = new System.Drawing.Size(33, 13);
            lblAlias.TabIndex = 6;
            lblAlias.Text = @"Alias:";
            // 
            // txtLocation
            // 
            txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            txtLocation.Location = new System.Drawing.Point(17, 108);
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new System.Drawing.Size(365, 21);
            txtLocation.TabIndex = 1;
            txtLocation.TextChanged += new System.EventHandler(txtLocation_TextChanged);
            // 
            // lblLocation
            // 
            lblLocation.AutoSize = true;
            lblLocation.Location = new System.Drawing.Point(14, 92);
            lblLocation.Name = "lblLocation";
            lblLocation.Size = new System.Drawing.Size(51, 13);
            lblLocation.TabIndex = 3;
            lblLocation.Text = @"Location:";
            // 
            // txtRemoteAppProgramName
            // 
            txtRemoteAppProgramName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            txtRemoteAppProgramName.Location = new System.Drawing.Point(75, 50);
            txtRemoteAppProgramName.Name = "txtRemoteAppProgramName";
            txtRemoteAppProgramName.Size = new System.Drawing.Size(341, 21);
            txtRemoteAppProgramName.TabIndex = 0;
            // 
            // lblRemoteAppProgramName
            // 
            lblRemoteAppProgramName.AutoSize = true;
            lblRemoteAppProgramName.Location = new System.Drawing.Point(72, 25);
            lblRemoteAppProgramName.Name = "lblRemoteAppProgramName";
            lblRemoteAppProgramName.Size = new System.Drawing.Size(139, 13);
            lblRemoteAppProgramName.TabIndex = 0;
            lblRemoteAppProgramName.Text = @"RemoteApp program name:";
            // 
            // imIcon
            // 
            imIcon.Image = Resources.RibbonRemoteAppManagerLarge;
            imIcon.InitialImage = Resources.RibbonRemoteAppManagerLarge;
            imIcon.Location = new System.Drawing.Point(17, 16);
            imIcon.Name = "imIcon";
            imIcon.Size = new System.Drawing.Size(32, 32);
            imIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            imIcon.TabIndex = 0;
            imIcon.TabStop = false;
            // 
            // separatorLine1
            // 
            separatorLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            separatorLine1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            separatorLine1.LineWidth = 1;
            separatorLine1.Location = new System.Drawing.Point(17, 74);
            separatorLine1.Name = "separatorLine1";
            separatorLine1.Size = new System.Drawing.Size(399, 23);
            separatorLine1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            separatorLine1.TabIndex = 2;
            separatorLine1.TabStop = false;
            separatorLine1.Text = @"separatorLine1";
            // 
            // FrmRemoteApp
            // 
            AcceptButton = butOk;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new System.Drawing.Size(448, 410);
            Controls.Add(tabControl);
            Controls.Add(horizontalPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(400, 448);
            Name = "FrmRemoteApp";
            StartPosition = FormStartPosition.CenterScreen;
            Text = @"Remote Desktop Manager";
            Shown += new System.EventHandler(FrmRemoteApp_Shown);
            horizontalPanel1.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tpProperties.ResumeLayout(false);
            tpProperties.PerformLayout();
            gbCommandLineArguments.ResumeLayout(false);
            gbCommandLineArguments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(imIcon)).EndInit();
            ResumeLayout(false);

        }

        #endregion

    }
}
