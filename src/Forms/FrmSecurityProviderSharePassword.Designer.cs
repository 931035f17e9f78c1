namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmSecurityProviderSharePassword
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
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblPassphrase = new System.Windows.Forms.Label();
            this.butOk = new System.Windows.Forms.Button();
            this.txtPassphrase = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
            this.frePasswordTextBoxRepeat = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.lblRememberPassphraseWarning = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.txtPassphrase2 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.horizontalPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(467, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityProviderLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(554, 61);
            this.freWizardHeader1.SubTitle = "Configure the shared passphrase security provider";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Security provider";
            // 
            // lblPassphrase
            // 
            this.lblPassphrase.Location = new System.Drawing.Point(4, 15);
            this.lblPassphrase.Name = "lblPassphrase";
            this.lblPassphrase.Size = new System.Drawing.Size(78, 22);
            this.lblPassphrase.TabIndex = 1;
            this.lblPassphrase.Text = "Passphrase";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(385, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // txtPassphrase
            // 
            this.txtPassphrase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassphrase.Location = new System.Drawing.Point(81, 12);
            this.txtPassphrase.Name = "txtPassphrase";
            this.txtPassphrase.Size = new System.Drawing.Size(410, 21);
            this.txtPassphrase.TabIndex = 1;
            this.txtPassphrase.UseSystemPasswordChar = true;
            this.txtPassphrase.TextChanged += new System.EventHandler(this.txtPassphrase_TextChanged);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 245);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(554, 38);
            this.horizontalPanel1.TabIndex = 6;
            // 
            // txtPasswordQuality
            // 
            this.txtPasswordQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordQuality.Location = new System.Drawing.Point(81, 66);
            this.txtPasswordQuality.Name = "txtPasswordQuality";
            this.txtPasswordQuality.PercentFill = false;
            this.txtPasswordQuality.Size = new System.Drawing.Size(410, 23);
            this.txtPasswordQuality.TabIndex = 36;
            this.txtPasswordQuality.TextBox = this.txtPassphrase;
            // 
            // frePasswordTextBoxRepeat
            // 
            this.frePasswordTextBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBoxRepeat.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBoxRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBoxRepeat.CanGeneratePassword = true;
            this.frePasswordTextBoxRepeat.CanRevealPassword = true;
            this.frePasswordTextBoxRepeat.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBoxRepeat.ForceRevealEnabled = false;
            this.frePasswordTextBoxRepeat.Location = new System.Drawing.Point(495, 10);
            this.frePasswordTextBoxRepeat.Name = "frePasswordTextBoxRepeat";
            this.frePasswordTextBoxRepeat.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBoxRepeat.TabIndex = 35;
            this.frePasswordTextBoxRepeat.TabStop = false;
            this.frePasswordTextBoxRepeat.TextBox = this.txtPassphrase;
            this.frePasswordTextBoxRepeat.TouchConnection = null;
            // 
            // lblRememberPassphraseWarning
            // 
            this.lblRememberPassphraseWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblRememberPassphraseWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblRememberPassphraseWarning.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblRememberPassphraseWarning.Location = new System.Drawing.Point(81, 97);
            this.lblRememberPassphraseWarning.Name = "lblRememberPassphraseWarning";
            this.lblRememberPassphraseWarning.Size = new System.Drawing.Size(410, 62);
            this.lblRememberPassphraseWarning.TabIndex = 38;
            this.lblRememberPassphraseWarning.TabStop = false;
            this.lblRememberPassphraseWarning.Text = "We won\'t be able to recover your data if you lose your master key. Please ensure " +
    "that you remember or backup your master key in a safe place.";
            // 
            // txtPassphrase2
            // 
            this.txtPassphrase2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassphrase2.Location = new System.Drawing.Point(81, 39);
            this.txtPassphrase2.Name = "txtPassphrase2";
            this.txtPassphrase2.Size = new System.Drawing.Size(410, 21);
            this.txtPassphrase2.TabIndex = 2;
            this.txtPassphrase2.UseSystemPasswordChar = true;
            this.txtPassphrase2.TextChanged += new System.EventHandler(this.txtPassphrase_TextChanged);
            // 
            // lblConfirm
            // 
            this.lblConfirm.Location = new System.Drawing.Point(4, 42);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(71, 18);
            this.lblConfirm.TabIndex = 40;
            this.lblConfirm.Text = "Confirm";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.lblConfirm);
            this.panel.Controls.Add(this.txtPassphrase);
            this.panel.Controls.Add(this.txtPassphrase2);
            this.panel.Controls.Add(this.lblPassphrase);
            this.panel.Controls.Add(this.lblRememberPassphraseWarning);
            this.panel.Controls.Add(this.frePasswordTextBoxRepeat);
            this.panel.Controls.Add(this.txtPasswordQuality);
            this.panel.Location = new System.Drawing.Point(4, 65);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(546, 172);
            this.panel.TabIndex = 41;
            // 
            // FrmSecurityProviderSharePassword
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(554, 283);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSecurityProviderSharePassword";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Label lblPassphrase;
        private System.Windows.Forms.Button butOk;
        private AddOn.Controls.PasswordTextBox txtPassphrase;
        private Controls.HorizontalPanel horizontalPanel1;
        private Controls.PasswordQualityProgressBar txtPasswordQuality;
        private AddOn.Controls.PasswordTextBox txtPassphrase2;
        private System.Windows.Forms.Label lblConfirm;
        private Controls.OfficePanel panel;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBoxRepeat;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblRememberPassphraseWarning;
    }
}
