/*
 * Shows a fixed-size modal VPN login dialog that keeps no credential state of its own: every
 * public property reads and writes the embedded credential frame. The controls are built in
 * DoInitializeComponent, and only after that does the form subscribe to the frame's
 * PropertyChanged event, which keeps the Connect button's state current. Connect and Cancel carry
 * DialogResult OK and Cancel, so a caller sets the properties, shows the dialog, and reads the
 * values back after OK.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System.Windows.Forms;
    using System.Drawing;

    using Daldevel.RemoteDesktopManager;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.RemoteDesktopManager.Frames;
    using Daldevel.RemoteDesktopManager.Frames.VPN;

    /// <summary>
    /// Microsoft VPN Login
    /// </summary>
    public class FrmVPNLogin : FrmBasePassword
    {
        /// <summary>
        /// Every VPN property here reads and writes the credential frame field, which stays null
        /// until InitializeComponent has run.
        /// </summary>
        public string VPNDomain
        {
            get { return freMicrosoftVPNCredential.VPNDomain; }
            set { freMicrosoftVPNCredential.VPNDomain = value; }
        }

        public string VPNName
        {
            get { return freMicrosoftVPNCredential.VPNName; }
            set { freMicrosoftVPNCredential.VPNName = value; }
        }

        public string VPNPassword
        {
            get { return freMicrosoftVPNCredential.VPNPassword; }
            set { freMicrosoftVPNCredential.VPNPassword = value; }
        }

        public string VPNPhoneBookEmbedded
        {
            get { return freMicrosoftVPNCredential.VpnPhonebookEmbedded; }
            set { freMicrosoftVPNCredential.VpnPhonebookEmbedded = value; }
        }

        public string VPNPhoneBookEmbeddedData
        {
            get { return freMicrosoftVPNCredential.VpnPhonebookEmbeddedData; }
            set { freMicrosoftVPNCredential.VpnPhonebookEmbeddedData = value; }
        }

        public PhonebookTypeList VPNPhoneBookType
        {
            get { return freMicrosoftVPNCredential.VpnPhonebookType; }
            set { freMicrosoftVPNCredential.VpnPhonebookType = value; }
        }
 
        public string VPNPhonebook
        {
            get { return freMicrosoftVPNCredential.VPNPhonebook; }
            set { freMicrosoftVPNCredential.VPNPhonebook = value; }
        }
 
        public string VPNUserName
        {
            get { return freMicrosoftVPNCredential.VPNUserName; }
            set { freMicrosoftVPNCredential.VPNUserName = value; }
        }

        /// <summary>
        /// Passes the call to the frame, which reloads its list of VPN entries.
        /// </summary>
        public void RefreshVPNList()
        {
            freMicrosoftVPNCredential.RefreshVPN();
        }

        /// <summary>
        /// The order matters: InitializeComponent must create the frame before the handler can be
        /// attached to its PropertyChanged event.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            // Initialize all needed compoenent
            InitializeComponent();

            //Wire up events
            freMicrosoftVPNCredential.PropertyChanged += (aSender, args) =>
            {
                SetControlStates();
            };
        }

        /// <summary>
        /// Runs on every frame property change, whichever property it was. Connect is enabled only
        /// when VPNName, VPNUserName and VPNPassword are all non-null and non-empty; for example, a
        /// name and a user name with an empty password leave it disabled. Domain and phonebook
        /// values are not checked.
        /// </summary>
        private void SetControlStates()
        {
            butConnect.Enabled = !string.IsNullOrEmpty(freMicrosoftVPNCredential.VPNName) && !string.IsNullOrEmpty(freMicrosoftVPNCredential.VPNUserName) && !string.IsNullOrEmpty(freMicrosoftVPNCredential.VPNPassword);
        }
        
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
            // When disposing is false, only the base class cleanup runs.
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
            this.butConnect = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freMicrosoftVPNCredential = new Daldevel.RemoteDesktopManager.Frames.VPN.FreMicrosoftVPNCredential();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butConnect
            // 
            this.butConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butConnect.Location = new System.Drawing.Point(195, 6);
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new System.Drawing.Size(75, 26);
            this.butConnect.TabIndex = 3;
            this.butConnect.Text = "Connect";
            this.butConnect.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(276, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freMicrosoftVPNCredential
            // 
            this.freMicrosoftVPNCredential.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freMicrosoftVPNCredential.Location = new System.Drawing.Point(26, 66);
            this.freMicrosoftVPNCredential.Name = "freMicrosoftVPNCredential";
            this.freMicrosoftVPNCredential.Size = new System.Drawing.Size(313, 128);
            this.freMicrosoftVPNCredential.TabIndex = 1;
            this.freMicrosoftVPNCredential.VPNDomain = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.freMicrosoftVPNCredential.VPNName = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.freMicrosoftVPNCredential.VPNPassword = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.freMicrosoftVPNCredential.VPNPhonebook = null;
            this.freMicrosoftVPNCredential.VpnPhonebookConnectionID = null;
            this.freMicrosoftVPNCredential.VpnPhonebookEmbedded = null;
            this.freMicrosoftVPNCredential.VpnPhonebookEmbeddedData = null;
            this.freMicrosoftVPNCredential.VpnPhonebookType = Daldevel.RemoteDesktopManager.PhonebookTypeList.Default;
            this.freMicrosoftVPNCredential.VPNUserName = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVPNLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(359, 61);
            this.freWizardHeader1.SubTitle = "Please enter your username and password";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "VPN login";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butConnect);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 200);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(359, 38);
            this.horizontalPanel1.TabIndex = 12;
            // 
            // FrmVPNLogin
            // 
            this.AcceptButton = this.butConnect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(359, 238);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.freMicrosoftVPNCredential);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVPNLogin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// butConnect is also the form's AcceptButton, so clicking it or pressing Enter closes the
        /// dialog with OK.
        /// </summary>
        private System.Windows.Forms.Button butConnect;
        private System.Windows.Forms.Button butCancel;
        private HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.VPN.FreMicrosoftVPNCredential freMicrosoftVPNCredential;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

    }
}
