/*
 * Edits one VPNConnectionCommand in a dialog. The constructor copies the command's fields into the
 * controls and then sets which inputs are enabled. Clicking Ok writes every control back onto that
 * same object through SaveFromControls; Cancel has no handler, so the object is not changed. The
 * Custom and Route radio buttons and the Use VPN IP check box re-run SetControlState on every
 * change, which keeps only the inputs for the chosen mode editable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms {
    public class FrmCustomVpnCommand : FrmBorder {
        #region Control

        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private Controls.OfficePanel groupBox;
        private Controls.HorizontalPanel horizontalPanel1;
        private Label lblAfterConnectRun;
        private TextBox txtAfterConnectRun;
        private RadioButton rbCustom;
        private RadioButton rbRoute;
        private Label lblBeforeVpnDisconnectRun;
        private TextBox txtBeforeVpnDisconnectRun;
        private Label lblMetric;
        private TextBox txtMetric;
        private Label lblMask;
        private TextBox txtMask;
        private Label lblIP;
        private TextBox txtIP;
        private Label lblInterface;
        private TextBox txtInterface;
        private Label lblName;
        private TextBox txtName;
        private GroupBox gbGateway;
        private TextBox txtGateway;
        private CheckBox chkUseVpnIP;
        private CheckBox chkBeforeDisconnectVpnCommandEnabled;
        private CheckBox chkAfterConnectVpnCommandEnabled;
        private CheckBox chkRun64BitsMode;
        private CheckBox chkRunAsAdministrator;
        private Label lblGatewayVpnIp;
        private Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Sets up the base form's parts first, then builds this form's own controls.
        /// </summary>
        protected override void DoInitializeComponent() {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// A null command skips loading, so VpnConnectionCommand stays null and the controls keep
        /// their designer defaults (Route selected, every check box ticked). Loading has to come
        /// before SetControlState, because the enabled states are read from the loaded radio button
        /// and check box values.
        /// </summary>
        public FrmCustomVpnCommand(VPNConnectionCommand cmd) {
            if (cmd == null) {
                return;
            }
            VpnConnectionCommand = cmd;
            LoadInControl();
            SetControlState();
        }

        public VPNConnectionCommand VpnConnectionCommand { get; private set; }

        /// <summary>
        /// Copies every field, including the text boxes that are disabled for the current mode.
        /// Route values therefore survive while Custom is selected. Exactly one radio button is
        /// checked, so the type is Route or, otherwise, Custom.
        /// </summary>
        public void SaveFromControls() {
            if (rbRoute.Checked) {
                VpnConnectionCommand.VPNConnectionCommandType = VPNConnectionCommandType.Route;
            }
            else {
                VpnConnectionCommand.VPNConnectionCommandType = VPNConnectionCommandType.Custom;
            }
            VpnConnectionCommand.Name = txtName.Text;
            VpnConnectionCommand.RunIn64Bits = chkRun64BitsMode.Checked;
            VpnConnectionCommand.RunAsAdmin = chkRunAsAdministrator.Checked;
            VpnConnectionCommand.IsBeforeDisconnectCommandEnabled = chkBeforeDisconnectVpnCommandEnabled.Checked;
            VpnConnectionCommand.IsAfterConnectCommandEnabled = chkAfterConnectVpnCommandEnabled.Checked;
            VpnConnectionCommand.AfterConnect = txtAfterConnectRun.Text;
            VpnConnectionCommand.BeforeDisconnect = txtBeforeVpnDisconnectRun.Text;
            VpnConnectionCommand.RouteIP = txtIP.Text;
            VpnConnectionCommand.RouteMask = txtMask.Text;
            VpnConnectionCommand.RouteInterface = txtInterface.Text;
            VpnConnectionCommand.RouteMetric = txtMetric.Text;
            VpnConnectionCommand.RouteGateway = txtGateway.Text;
            VpnConnectionCommand.RouteIsGatewayVpnIp = chkUseVpnIP.Checked;
        }

        /// <summary>
        /// Setting the radio buttons and chkUseVpnIP here raises CheckedChanged, which runs
        /// SetControlState partway through loading. That is harmless, because the constructor calls
        /// SetControlState again once every value is in place.
        /// </summary>
        private void LoadInControl() {
            txtName.Text = VpnConnectionCommand.Name;
            chkRun64BitsMode.Checked = VpnConnectionCommand.RunIn64Bits;
            chkRunAsAdministrator.Checked = VpnConnectionCommand.RunAsAdmin;
            chkBeforeDisconnectVpnCommandEnabled.Checked = VpnConnectionCommand.IsBeforeDisconnectCommandEnabled;
            chkAfterConnectVpnCommandEnabled.Checked = VpnConnectionCommand.IsAfterConnectCommandEnabled;
            rbRoute.Checked = VpnConnectionCommand.VPNConnectionCommandType == VPNConnectionCommandType.Route;
            // Any type other than Route is shown as Custom. For example, a Custom command gives
            // rbRoute false and rbCustom true.
            rbCustom.Checked = !( VpnConnectionCommand.VPNConnectionCommandType == VPNConnectionCommandType.Route );
            txtAfterConnectRun.Text = VpnConnectionCommand.AfterConnect;
            txtBeforeVpnDisconnectRun.Text = VpnConnectionCommand.BeforeDisconnect;
            txtIP.Text = VpnConnectionCommand.RouteIP;
            txtMask.Text = VpnConnectionCommand.RouteMask;
            txtInterface.Text = VpnConnectionCommand.RouteInterface;
            txtMetric.Text = VpnConnectionCommand.RouteMetric;
            txtGateway.Text = VpnConnectionCommand.RouteGateway;
            chkUseVpnIP.Checked = VpnConnectionCommand.RouteIsGatewayVpnIp;
        }

        /// <summary>
        /// Handles the Ok button's Click event. butOk also carries DialogResult.OK, so the values
        /// are saved and then the dialog closes.
        /// </summary>
        private void SaveFromControls(object sender, EventArgs e) {
            SaveFromControls();
        }

        /// <summary>
        /// Example: with Route checked and Use VPN IP ticked, the IP, mask, metric and interface
        /// boxes are editable, while both command boxes and the gateway box are disabled. The
        /// gateway box depends only on the check box, not on the mode.
        /// </summary>
        private void SetControlState() {
            txtAfterConnectRun.Enabled = rbCustom.Checked;
            txtBeforeVpnDisconnectRun.Enabled = rbCustom.Checked;
            txtIP.Enabled = rbRoute.Checked;
            txtMask.Enabled = rbRoute.Checked;
            txtMetric.Enabled = rbRoute.Checked;
            txtInterface.Enabled = rbRoute.Checked;
            txtGateway.Enabled = !chkUseVpnIP.Checked;
        }

        private void SetControlState(object sender, EventArgs e) {
            SetControlState();
        }

        /// <summary>
        /// Releases the designer component container, if there is one, before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires the three CheckedChanged handlers and Ok's Click handler. Ok and Cancel are set as
        /// AcceptButton and CancelButton, so Enter saves and closes the dialog and Escape closes it
        /// without saving.
        /// </summary>
        private void InitializeComponent() {
            butCancel = new System.Windows.Forms.Button();
            butOk = new System.Windows.Forms.Button();
            groupBox = new Controls.OfficePanel();
            lblGatewayVpnIp = new Label();
            chkRun64BitsMode = new System.Windows.Forms.CheckBox();
            chkRunAsAdministrator = new System.Windows.Forms.CheckBox();
            gbGateway = new GroupBox();
            txtGateway = new TextBox();
            chkUseVpnIP = new System.Windows.Forms.CheckBox();
            chkBeforeDisconnectVpnCommandEnabled = new System.Windows.Forms.CheckBox();
            chkAfterConnectVpnCommandEnabled = new System.Windows.Forms.CheckBox();
            lblName = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            lblInterface = new System.Windows.Forms.Label();
            txtInterface = new System.Windows.Forms.TextBox();
            lblMetric = new System.Windows.Forms.Label();
            txtMetric = new System.Windows.Forms.TextBox();
            lblMask = new System.Windows.Forms.Label();
            txtMask = new System.Windows.Forms.TextBox();
            lblIP = new System.Windows.Forms.Label();
            txtIP = new System.Windows.Forms.TextBox();
            lblBeforeVpnDisconnectRun = new System.Windows.Forms.Label();
            txtBeforeVpnDisconnectRun = new System.Windows.Forms.TextBox();
            lblAfterConnectRun = new System.Windows.Forms.Label();
            txtAfterConnectRun = new System.Windows.Forms.TextBox();
            rbCustom = new System.Windows.Forms.RadioButton();
            rbRoute = new System.Windows.Forms.RadioButton();
            freWizardHeader = new Frames.FreWizardHeader();
            horizontalPanel1 = new Controls.HorizontalPanel();
            groupBox.SuspendLayout();
            this.gbGateway.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(524, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(75, 26);
            butCancel.TabIndex = 1;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            butOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            butOk.Location = new System.Drawing.Point(444, 7);
            butOk.Name = "butOk";
            butOk.Size = new System.Drawing.Size(75, 26);
            butOk.TabIndex = 0;
            butOk.Text = "Ok";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += new System.EventHandler(this.SaveFromControls);
            // 
            // groupBox
            // 
            groupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            groupBox.Controls.Add(lblGatewayVpnIp);
            groupBox.Controls.Add(this.chkRun64BitsMode);
            groupBox.Controls.Add(this.chkRunAsAdministrator);
            groupBox.Controls.Add(this.gbGateway);
            groupBox.Controls.Add(this.chkBeforeDisconnectVpnCommandEnabled);
            groupBox.Controls.Add(this.chkAfterConnectVpnCommandEnabled);
            groupBox.Controls.Add(this.lblName);
            groupBox.Controls.Add(this.txtName);
            groupBox.Controls.Add(this.lblInterface);
            groupBox.Controls.Add(this.txtInterface);
            groupBox.Controls.Add(this.lblMetric);
            groupBox.Controls.Add(this.txtMetric);
            groupBox.Controls.Add(this.lblMask);
            groupBox.Controls.Add(this.txtMask);
            groupBox.Controls.Add(this.lblIP);
            groupBox.Controls.Add(this.txtIP);
            groupBox.Controls.Add(this.lblBeforeVpnDisconnectRun);
            groupBox.Controls.Add(this.txtBeforeVpnDisconnectRun);
            groupBox.Controls.Add(this.lblAfterConnectRun);
            groupBox.Controls.Add(this.txtAfterConnectRun);
            groupBox.Controls.Add(this.rbCustom);
            groupBox.Controls.Add(this.rbRoute);
            groupBox.Location = new System.Drawing.Point(5, 66);
            groupBox.Name = "groupBox";
            groupBox.Size = new System.Drawing.Size(599, 340);
            groupBox.TabIndex = 1;
            // 
            // lblGatewayVpnIp
            // 
            lblGatewayVpnIp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblGatewayVpnIp.AutoSize = true;
            lblGatewayVpnIp.Font = new Font("Tahoma", 7F);
            lblGatewayVpnIp.ForeColor = System.Drawing.Color.Navy;
            lblGatewayVpnIp.Location = new System.Drawing.Point(417, 98);
            lblGatewayVpnIp.Name = "lblGatewayVpnIp";
            lblGatewayVpnIp.Size = new System.Drawing.Size(108, 12);
            lblGatewayVpnIp.TabIndex = 21;
            lblGatewayVpnIp.Text = "$GATEWAY$ : VPN IP";
            // 
            // chkRun64BitsMode
            // 
            this.chkRun64BitsMode.AutoSize = true;
            this.chkRun64BitsMode.Checked = true;
            this.chkRun64BitsMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRun64BitsMode.Location = new System.Drawing.Point(69, 60);
            this.chkRun64BitsMode.Name = "chkRun64BitsMode";
            this.chkRun64BitsMode.Size = new System.Drawing.Size(120, 17);
            this.chkRun64BitsMode.TabIndex = 4;
            this.chkRun64BitsMode.Text = "Run in 64 Bits mode";
            this.chkRun64BitsMode.UseVisualStyleBackColor = true;
            // 
            // chkRunAsAdministrator
            // 
            this.chkRunAsAdministrator.AutoSize = true;
            this.chkRunAsAdministrator.Checked = true;
            this.chkRunAsAdministrator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRunAsAdministrator.Location = new System.Drawing.Point(280, 60);
            this.chkRunAsAdministrator.Name = "chkRunAsAdministrator";
            this.chkRunAsAdministrator.Size = new System.Drawing.Size(126, 17);
            this.chkRunAsAdministrator.TabIndex = 5;
            this.chkRunAsAdministrator.Text = "Run as Administrator";
            this.chkRunAsAdministrator.UseVisualStyleBackColor = true;
            // 
            // gbGateway
            // 
            this.gbGateway.Controls.Add(this.txtGateway);
            this.gbGateway.Controls.Add(this.chkUseVpnIP);
            this.gbGateway.Location = new System.Drawing.Point(25, 277);
            this.gbGateway.Name = "gbGateway";
            this.gbGateway.Size = new System.Drawing.Size(406, 47);
            this.gbGateway.TabIndex = 16;
            this.gbGateway.TabStop = false;
            this.gbGateway.Text = "Gateway";
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(219, 18);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(120, 21);
            this.txtGateway.TabIndex = 1;
            // 
            // chkUseVpnIP
            // 
            this.chkUseVpnIP.AutoSize = true;
            this.chkUseVpnIP.Checked = true;
            this.chkUseVpnIP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseVpnIP.Location = new System.Drawing.Point(79, 20);
            this.chkUseVpnIP.Name = "chkUseVpnIP";
            this.chkUseVpnIP.Size = new System.Drawing.Size(79, 17);
            this.chkUseVpnIP.TabIndex = 0;
            this.chkUseVpnIP.Text = "Use VPN IP";
            this.chkUseVpnIP.UseVisualStyleBackColor = true;
            this.chkUseVpnIP.CheckedChanged += new System.EventHandler(this.SetControlState);
            // 
            // chkBeforeDisconnectVpnCommandEnabled
            // 
            this.chkBeforeDisconnectVpnCommandEnabled.AutoSize = true;
            this.chkBeforeDisconnectVpnCommandEnabled.Checked = true;
            this.chkBeforeDisconnectVpnCommandEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBeforeDisconnectVpnCommandEnabled.Location = new System.Drawing.Point(280, 37);
            this.chkBeforeDisconnectVpnCommandEnabled.Name = "chkBeforeDisconnectVpnCommandEnabled";
            this.chkBeforeDisconnectVpnCommandEnabled.Size = new System.Drawing.Size(223, 17);
            this.chkBeforeDisconnectVpnCommandEnabled.TabIndex = 3;
            this.chkBeforeDisconnectVpnCommandEnabled.Text = "Before disconnect VPN command enabled";
            this.chkBeforeDisconnectVpnCommandEnabled.UseVisualStyleBackColor = true;
            // 
            // chkAfterConnectVpnCommandEnabled
            // 
            this.chkAfterConnectVpnCommandEnabled.AutoSize = true;
            this.chkAfterConnectVpnCommandEnabled.Checked = true;
            this.chkAfterConnectVpnCommandEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAfterConnectVpnCommandEnabled.Location = new System.Drawing.Point(69, 37);
            this.chkAfterConnectVpnCommandEnabled.Name = "chkAfterConnectVpnCommandEnabled";
            this.chkAfterConnectVpnCommandEnabled.Size = new System.Drawing.Size(205, 17);
            this.chkAfterConnectVpnCommandEnabled.TabIndex = 2;
            this.chkAfterConnectVpnCommandEnabled.Text = "After Connect VPN command enabled";
            this.chkAfterConnectVpnCommandEnabled.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(14, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(69, 10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(172, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblInterface
            // 
            this.lblInterface.AutoSize = true;
            this.lblInterface.Location = new System.Drawing.Point(241, 253);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(52, 13);
            this.lblInterface.TabIndex = 19;
            this.lblInterface.Text = "Interface";
            // 
            // txtInterface
            // 
            this.txtInterface.Location = new System.Drawing.Point(311, 250);
            this.txtInterface.Name = "txtInterface";
            this.txtInterface.Size = new System.Drawing.Size(120, 21);
            this.txtInterface.TabIndex = 20;
            // 
            // lblMetric
            // 
            this.lblMetric.AutoSize = true;
            this.lblMetric.Location = new System.Drawing.Point(241, 226);
            this.lblMetric.Name = "lblMetric";
            this.lblMetric.Size = new System.Drawing.Size(36, 13);
            this.lblMetric.TabIndex = 17;
            this.lblMetric.Text = "Metric";
            // 
            // txtMetric
            // 
            this.txtMetric.Location = new System.Drawing.Point(311, 223);
            this.txtMetric.Name = "txtMetric";
            this.txtMetric.Size = new System.Drawing.Size(67, 21);
            this.txtMetric.TabIndex = 18;
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(32, 253);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(31, 13);
            this.lblMask.TabIndex = 14;
            this.lblMask.Text = "Mask";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(102, 250);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(120, 21);
            this.txtMask.TabIndex = 15;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(32, 226);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(17, 13);
            this.lblIP.TabIndex = 12;
            this.lblIP.Text = "IP";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(102, 223);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(120, 21);
            this.txtIP.TabIndex = 13;
            // 
            // lblBeforeVpnDisconnectRun
            // 
            this.lblBeforeVpnDisconnectRun.AutoSize = true;
            this.lblBeforeVpnDisconnectRun.Location = new System.Drawing.Point(32, 153);
            this.lblBeforeVpnDisconnectRun.Name = "lblBeforeVpnDisconnectRun";
            this.lblBeforeVpnDisconnectRun.Size = new System.Drawing.Size(198, 13);
            this.lblBeforeVpnDisconnectRun.TabIndex = 9;
            this.lblBeforeVpnDisconnectRun.Text = "Before VPN disconnect run the following";
            // 
            // txtBeforeVpnDisconnectRun
            // 
            this.txtBeforeVpnDisconnectRun.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtBeforeVpnDisconnectRun.Location = new System.Drawing.Point(58, 169);
            this.txtBeforeVpnDisconnectRun.Name = "txtBeforeVpnDisconnectRun";
            this.txtBeforeVpnDisconnectRun.Size = new System.Drawing.Size(533, 21);
            this.txtBeforeVpnDisconnectRun.TabIndex = 10;
            // 
            // lblAfterConnectRun
            // 
            this.lblAfterConnectRun.AutoSize = true;
            this.lblAfterConnectRun.Location = new System.Drawing.Point(32, 113);
            this.lblAfterConnectRun.Name = "lblAfterConnectRun";
            this.lblAfterConnectRun.Size = new System.Drawing.Size(178, 13);
            this.lblAfterConnectRun.TabIndex = 7;
            this.lblAfterConnectRun.Text = "After VPN connect run the following";
            // 
            // txtAfterConnectRun
            // 
            this.txtAfterConnectRun.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtAfterConnectRun.Location = new System.Drawing.Point(58, 129);
            this.txtAfterConnectRun.Name = "txtAfterConnectRun";
            this.txtAfterConnectRun.Size = new System.Drawing.Size(533, 21);
            this.txtAfterConnectRun.TabIndex = 8;
            // 
            // rbCustom
            // 
            this.rbCustom.Location = new System.Drawing.Point(17, 93);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(83, 17);
            this.rbCustom.TabIndex = 6;
            this.rbCustom.Text = "Custom";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.SetControlState);
            // 
            // rbRoute
            // 
            this.rbRoute.AutoSize = true;
            this.rbRoute.Checked = true;
            this.rbRoute.Location = new System.Drawing.Point(17, 196);
            this.rbRoute.Name = "rbRoute";
            this.rbRoute.Size = new System.Drawing.Size(127, 17);
            this.rbRoute.TabIndex = 11;
            this.rbRoute.TabStop = true;
            this.rbRoute.Text = "Route (Add/Remove)";
            this.rbRoute.UseVisualStyleBackColor = true;
            this.rbRoute.CheckedChanged += new System.EventHandler(this.SetControlState);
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
            this.freWizardHeader.Size = new System.Drawing.Size(609, 61);
            this.freWizardHeader.SubTitle = "Please enter required information.";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Custom Pre/Post Connect VPN Commands";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 413);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(609, 38);
            horizontalPanel1.TabIndex = 2;
            // 
            // FrmCustomVpnCommand
            // 
            this.AcceptButton = butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = butCancel;
            this.ClientSize = new System.Drawing.Size(609, 451);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(groupBox);
            this.Controls.Add(horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomVpnCommand";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            this.gbGateway.ResumeLayout(false);
            this.gbGateway.PerformLayout();
            horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion  
    }
}
