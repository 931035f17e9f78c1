/*
 * Shows a dialog that asks for a master key to unlock a data source. Callers can replace the
 * header's image, title and subtitle. Open stays disabled while the key box is empty, and each
 * text change re-checks this. Once the dialog is shown, it hides the wait progress and moves focus
 * to the key box. MasterKey hands the typed text back as a SecureString.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Controls;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmXmlDataSourceMasterKey : FrmBasePassword
    {
        private IContainer components;
        private Button butCancel;
        private Button butOpen;
        private Label lblMasterKey;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtMasterkey;
        private HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBoxRepeat;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        public Image Image
        {
            get { return freWizardHeader1.Image; }
            set { freWizardHeader1.Image = value; }
        }

        public SecureString MasterKey
        {
            // Each read builds a new SecureString from the box's current text.
            get { return StringUtils.ToSecureString(txtMasterkey.Password); }
        }

        public string SubTitle
        {
            set { freWizardHeader1.SubTitle = value; }
        }

        public string Title
        {
            set { freWizardHeader1.Title = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because SetControlStates reads txtMasterkey, which
        /// does not exist until then.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.SetControlStates();
        }

        private void FrmApplicationLogin_Shown(object sender, EventArgs e)
        {
            UIManager.HideWaitProgress();
            this.txtMasterkey.Focus();
        }

        private void SetControlStates()
        {
            // Null or empty text disables Open.
            this.butOpen.Enabled = !String.IsNullOrEmpty(this.txtMasterkey.Password);
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            // Open carries DialogResult.OK. This check calls the base class's CancelClose only
            // when no key was typed.
            if(String.IsNullOrEmpty(this.txtMasterkey.Password))
            {
                this.CancelClose();
            }
        }

        private void txtMasterkey_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.lblMasterKey = new System.Windows.Forms.Label();
            this.txtMasterkey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.frePasswordTextBoxRepeat = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(307, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOpen
            // 
            this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOpen.Location = new System.Drawing.Point(218, 7);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(83, 26);
            this.butOpen.TabIndex = 4;
            this.butOpen.Text = "Open";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // lblMasterKey
            // 
            this.lblMasterKey.AutoSize = true;
            this.lblMasterKey.Location = new System.Drawing.Point(25, 90);
            this.lblMasterKey.Name = "lblMasterKey";
            this.lblMasterKey.Size = new System.Drawing.Size(60, 13);
            this.lblMasterKey.TabIndex = 1;
            this.lblMasterKey.Text = "Master key";
            // 
            // txtMasterkey
            // 
            this.txtMasterkey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMasterkey.Location = new System.Drawing.Point(118, 86);
            this.txtMasterkey.Name = "txtMasterkey";
            this.txtMasterkey.PasswordChar = '*';
            this.txtMasterkey.Size = new System.Drawing.Size(221, 21);
            this.txtMasterkey.TabIndex = 2;
            this.txtMasterkey.UseSystemPasswordChar = true;
            this.txtMasterkey.TextChanged += new System.EventHandler(this.txtMasterkey_TextChanged);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardLockLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(400, 61);
            this.freWizardHeader1.SubTitle = "Please enter a masterkey to unlock the data source";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Data source master key";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOpen);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 155);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(400, 38);
            this.horizontalPanel1.TabIndex = 12;
            // 
            // frePasswordTextBoxRepeat
            // 
            this.frePasswordTextBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.frePasswordTextBoxRepeat.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBoxRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBoxRepeat.CanGeneratePassword = false;
            this.frePasswordTextBoxRepeat.CanRevealPassword = true;
            this.frePasswordTextBoxRepeat.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBoxRepeat.ForceRevealEnabled = false;
            this.frePasswordTextBoxRepeat.Location = new System.Drawing.Point(345, 84);
            this.frePasswordTextBoxRepeat.Name = "frePasswordTextBoxRepeat";
            this.frePasswordTextBoxRepeat.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBoxRepeat.TabIndex = 39;
            this.frePasswordTextBoxRepeat.TabStop = false;
            this.frePasswordTextBoxRepeat.TextBox = this.txtMasterkey;
            this.frePasswordTextBoxRepeat.TouchConnection = null;
            // 
            // FrmXmlDataSourceMasterKey
            // 
            this.AcceptButton = this.butOpen;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(400, 193);
            this.Controls.Add(this.frePasswordTextBoxRepeat);
            this.Controls.Add(this.lblMasterKey);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.txtMasterkey);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmXmlDataSourceMasterKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmApplicationLogin_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
