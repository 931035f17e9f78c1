/*
 * A dialog that edits a VPN connection's advanced settings. LoadConnectionInControls stores the
 * settings object and mode, copies its values into the controls, and then picks which rows to
 * show. Clicking Ok writes the control values back into that same object. Cancel leaves the object
 * untouched, because only the Ok handler saves.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionVPNAdvancedSettings : FrmBorder
    {
        VPNConnectionAdvancedSettings settings;
        private VPNMode vpnMode;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TextBox txtPingCustomHost;
        private System.Windows.Forms.Label lblCustomHost;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblCustomPort;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel panel;
        private System.Windows.Forms.NumericUpDown nuPingCustomPort;
        private System.Windows.Forms.Label lblAdapter;
        private System.Windows.Forms.TextBox txtNetworkAdapter;
        private System.Windows.Forms.Button butBrowseNetworkAdapter;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmConnectionVPNAdvancedSettings(VPNMode vpnMode = VPNMode.None)
        {
        }

        public DataEntryOtherValue Data { get; set; }
        public Image Image { get => freWizardHeader.Image; set => freWizardHeader.Image = value; }
        protected override string PlacementID => DefaultPlacementID;

        /// <summary>
        /// Must be called before the dialog is shown, because SetControlStates and the Ok handler
        /// both rely on the stored mode and settings. A PingCustomPort outside 0 to 99999 makes the
        /// NumericUpDown assignment throw.
        /// </summary>
        public void LoadConnectionInControls(VPNConnectionAdvancedSettings vpn, VPNMode mode)
        {
            vpnMode = mode;
            settings = vpn;
            txtPingCustomHost.Text = settings.PingCustomHost;
            nuPingCustomPort.Value = settings.PingCustomPort;
            txtNetworkAdapter.Text = settings.DetectNetworkAdapterName;
            SetControlStates();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Edits the caller's object in place rather than returning a copy.
        /// </summary>
        private void SaveConnectionFromControls()
        {
            settings.PingCustomHost = txtPingCustomHost.Text;
            settings.PingCustomPort = (int)nuPingCustomPort.Value;
            settings.DetectNetworkAdapterName = txtNetworkAdapter.Text;
        }

        /// <summary>
        /// The adapter row and the host row sit at the same location, so exactly one of the two
        /// groups is visible. ConnectWithAdapter shows only the adapter row; every other mode shows
        /// only the host and port rows.
        /// </summary>
        private void SetControlStates()
        {
            txtNetworkAdapter.Visible = (vpnMode == VPNMode.ConnectWithAdapter);
            lblAdapter.Visible = (vpnMode == VPNMode.ConnectWithAdapter);
            butBrowseNetworkAdapter.Visible = (vpnMode == VPNMode.ConnectWithAdapter);
            txtPingCustomHost.Visible = !(vpnMode == VPNMode.ConnectWithAdapter);
            nuPingCustomPort.Visible = !(vpnMode == VPNMode.ConnectWithAdapter);
            lblCustomHost.Visible = !(vpnMode == VPNMode.ConnectWithAdapter);
            lblCustomPort.Visible = !(vpnMode == VPNMode.ConnectWithAdapter);
        }

        /// <summary>
        /// The picker is seeded with the current text. The field changes only when the user
        /// confirms with OK.
        /// </summary>
        private void butBrowseNetworkAdapter_Click(object sender, EventArgs e)
        {
            using (FrmSelectNetworkAdapter frm = new FrmSelectNetworkAdapter(txtNetworkAdapter.Text))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtNetworkAdapter.Text = frm.AdapterName;
                }
            }
        }

        /// <summary>
        /// butOk has DialogResult OK, so the form closes after this handler saves.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            SaveConnectionFromControls();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Drops the reference to the caller's settings once the form is disposed.
            settings = null;
        }
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.txtPingCustomHost = new System.Windows.Forms.TextBox();
            this.lblCustomHost = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblCustomPort = new System.Windows.Forms.Label();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.butBrowseNetworkAdapter = new System.Windows.Forms.Button();
            this.lblAdapter = new System.Windows.Forms.Label();
            this.txtNetworkAdapter = new System.Windows.Forms.TextBox();
            this.nuPingCustomPort = new System.Windows.Forms.NumericUpDown();
            this.horizontalPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuPingCustomPort)).BeginInit();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(378, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(298, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // txtPingCustomHost
            // 
            this.txtPingCustomHost.Location = new System.Drawing.Point(124, 19);
            this.txtPingCustomHost.Multiline = true;
            this.txtPingCustomHost.Name = "txtPingCustomHost";
            this.txtPingCustomHost.Size = new System.Drawing.Size(219, 19);
            this.txtPingCustomHost.TabIndex = 1;
            this.txtPingCustomHost.Visible = false;
            // 
            // lblCustomHost
            // 
            this.lblCustomHost.AutoSize = true;
            this.lblCustomHost.Location = new System.Drawing.Point(19, 22);
            this.lblCustomHost.Name = "lblCustomHost";
            this.lblCustomHost.Size = new System.Drawing.Size(67, 13);
            this.lblCustomHost.TabIndex = 0;
            this.lblCustomHost.Text = "Custom host";
            this.lblCustomHost.Visible = false;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVPNLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(461, 61);
            this.freWizardHeader.SubTitle = "Manage open connection advanced settings";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "VPN - Advanced Settings";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 216);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(461, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // lblCustomPort
            // 
            this.lblCustomPort.AutoSize = true;
            this.lblCustomPort.Location = new System.Drawing.Point(20, 52);
            this.lblCustomPort.Name = "lblCustomPort";
            this.lblCustomPort.Size = new System.Drawing.Size(66, 13);
            this.lblCustomPort.TabIndex = 2;
            this.lblCustomPort.Text = "Custom port";
            this.lblCustomPort.Visible = false;
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.butBrowseNetworkAdapter);
            this.panel.Controls.Add(this.lblAdapter);
            this.panel.Controls.Add(this.txtNetworkAdapter);
            this.panel.Controls.Add(this.nuPingCustomPort);
            this.panel.Controls.Add(this.lblCustomHost);
            this.panel.Controls.Add(this.txtPingCustomHost);
            this.panel.Controls.Add(this.lblCustomPort);
            this.panel.Location = new System.Drawing.Point(6, 67);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 6);
            this.panel.Size = new System.Drawing.Size(449, 143);
            this.panel.TabIndex = 1;
            // 
            // butBrowseNetworkAdapter
            // 
            this.butBrowseNetworkAdapter.Location = new System.Drawing.Point(409, 17);
            this.butBrowseNetworkAdapter.Name = "butBrowseNetworkAdapter";
            this.butBrowseNetworkAdapter.Size = new System.Drawing.Size(29, 23);
            this.butBrowseNetworkAdapter.TabIndex = 6;
            this.butBrowseNetworkAdapter.Tag = "[Value]";
            this.butBrowseNetworkAdapter.Text = "...";
            this.butBrowseNetworkAdapter.UseVisualStyleBackColor = true;
            this.butBrowseNetworkAdapter.Visible = false;
            this.butBrowseNetworkAdapter.Click += new System.EventHandler(this.butBrowseNetworkAdapter_Click);
            // 
            // lblAdapter
            // 
            this.lblAdapter.AutoSize = true;
            this.lblAdapter.Location = new System.Drawing.Point(19, 22);
            this.lblAdapter.Name = "lblAdapter";
            this.lblAdapter.Size = new System.Drawing.Size(46, 13);
            this.lblAdapter.TabIndex = 4;
            this.lblAdapter.Text = "Adapter";
            this.lblAdapter.Visible = false;
            // 
            // txtNetworkAdapter
            // 
            this.txtNetworkAdapter.Location = new System.Drawing.Point(124, 19);
            this.txtNetworkAdapter.Multiline = true;
            this.txtNetworkAdapter.Name = "txtNetworkAdapter";
            this.txtNetworkAdapter.Size = new System.Drawing.Size(279, 19);
            this.txtNetworkAdapter.TabIndex = 5;
            this.txtNetworkAdapter.Visible = false;
            // 
            // nuPingCustomPort
            // 
            this.nuPingCustomPort.Location = new System.Drawing.Point(124, 48);
            this.nuPingCustomPort.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nuPingCustomPort.Name = "nuPingCustomPort";
            this.nuPingCustomPort.Size = new System.Drawing.Size(64, 21);
            this.nuPingCustomPort.TabIndex = 3;
            this.nuPingCustomPort.Visible = false;
            // 
            // FrmConnectionVPNAdvancedSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(461, 254);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectionVPNAdvancedSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuPingCustomPort)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
