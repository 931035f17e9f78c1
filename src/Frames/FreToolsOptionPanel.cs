/*
 * Copies the tool settings between an Option object and a scrolling column of controls. These
 * settings cover ping, port scan, Wake-on-LAN, network scan and PowerShell mode.
 * DoInitializeComponent builds the column through the Add helpers, with ranges on the numeric
 * fields. LoadOptionInControls clamps stored numbers into those ranges, and SaveOptionFromControls
 * writes every control back. Enum choices are written only when an item is selected.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Tools options page.
    /// </summary>
    public class FreToolsOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private ComboBox cboPingConnectionMethod;
        private NumericUpDown nudPingTimeout;
        private NumericUpDown nudPortScanTimeout;
        private TextBox txtWakeOnLANBroadcastIPAddress;
        private NumericUpDown nudWakeOnLanPort;
        private CheckBox chkNetworkScanResolveIP;
        private CheckBox chkNetworkScanEditImported;
        private ComboBox cboPowerShellExecutionMode;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.cboPingConnectionMethod.SelectedItem = option.PingConnectionMethod;
            // Stored numbers are clamped into the control's range before they are assigned,
            // because NumericUpDown throws for a Value outside Minimum and Maximum. A ping timeout
            // of 700000 shows as 600000, and saving then stores 600000.
            this.nudPingTimeout.Value = Math.Max(this.nudPingTimeout.Minimum, Math.Min(this.nudPingTimeout.Maximum, option.PingTimeout));
            this.nudPortScanTimeout.Value = Math.Max(this.nudPortScanTimeout.Minimum, Math.Min(this.nudPortScanTimeout.Maximum, option.PortScanTimeout));
            // The broadcast address is copied as text, and nothing here parses it.
            this.txtWakeOnLANBroadcastIPAddress.Text = option.WakeOnLANBroadcastIPAddress;
            this.nudWakeOnLanPort.Value = Math.Max(this.nudWakeOnLanPort.Minimum, Math.Min(this.nudWakeOnLanPort.Maximum, option.WakeOnLanPort));
            this.chkNetworkScanResolveIP.Checked = option.NetworkScanResolveIP;
            this.chkNetworkScanEditImported.Checked = option.NetworkScanEditImported;
            this.cboPowerShellExecutionMode.SelectedItem = option.PowerShellExecutionMode;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // This guard is needed because unboxing a null SelectedItem would throw; without a
            // selection the option keeps its value.
            if (this.cboPingConnectionMethod.SelectedItem != null)
            {
                option.PingConnectionMethod = (PingConnectionMethod)this.cboPingConnectionMethod.SelectedItem;
            }

            // Every range fits in an int, so these casts cannot overflow.
            option.PingTimeout = (int)this.nudPingTimeout.Value;
            option.PortScanTimeout = (int)this.nudPortScanTimeout.Value;
            option.WakeOnLANBroadcastIPAddress = this.txtWakeOnLANBroadcastIPAddress.Text;
            option.WakeOnLanPort = (int)this.nudWakeOnLanPort.Value;
            option.NetworkScanResolveIP = this.chkNetworkScanResolveIP.Checked;
            option.NetworkScanEditImported = this.chkNetworkScanEditImported.Checked;

            // Same null guard as for the ping method, so an unselected list leaves
            // PowerShellExecutionMode unchanged.
            if (this.cboPowerShellExecutionMode.SelectedItem != null)
            {
                option.PowerShellExecutionMode = (PowerShellExecutionMode)this.cboPowerShellExecutionMode.SelectedItem;
            }
        }

        /// <summary>
        /// The base setup runs first. pnlOptions must exist before the helpers add to it, and their
        /// call order is the order on screen.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboPingConnectionMethod = this.AddComboBox("Ping method", "cboPingConnectionMethod", typeof(PingConnectionMethod));
            this.nudPingTimeout = this.AddNumeric("Ping timeout (ms)", "nudPingTimeout", 0, 600000);
            this.nudPortScanTimeout = this.AddNumeric("Port scan timeout (ms)", "nudPortScanTimeout", 0, 600000);
            this.txtWakeOnLANBroadcastIPAddress = this.AddTextBox("Wake-on-LAN broadcast address", "txtWakeOnLANBroadcastIPAddress");
            this.nudWakeOnLanPort = this.AddNumeric("Wake-on-LAN port", "nudWakeOnLanPort", 0, 65535);
            this.chkNetworkScanResolveIP = this.AddCheckBox("Resolve the IP addresses in the network scan", "chkNetworkScanResolveIP");
            this.chkNetworkScanEditImported = this.AddCheckBox("Edit the sessions imported by the network scan", "chkNetworkScanEditImported");
            this.cboPowerShellExecutionMode = this.AddComboBox("PowerShell execution mode", "cboPowerShellExecutionMode", typeof(PowerShellExecutionMode));
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreToolsOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// The label name replaces the three-character prefix with "lbl", so "nudPingTimeout"
        /// becomes "lblPingTimeout".
        /// </summary>
        private void AddLabel(string text, string name)
        {
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Adds a caption label and a drop-down list holding every value of enumType, ordered by
        /// underlying value.
        /// </summary>
        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            foreach (object value in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(value);
            }

            this.pnlOptions.Controls.Add(comboBox);
            return comboBox;
        }

        /// <summary>
        /// Adds a caption label and then a 100-pixel spinner limited to the given minimum and
        /// maximum. The timeouts use 0 to 600000 and the port uses 0 to 65535.
        /// </summary>
        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        /// <summary>
        /// Adds a caption label above a 400-pixel text box and returns the box.
        /// </summary>
        private TextBox AddTextBox(string text, string name)
        {
            this.AddLabel(text, name);
            var textBox = new TextBox { Name = name, Width = 400 };
            this.pnlOptions.Controls.Add(textBox);
            return textBox;
        }

        #endregion Methods
    }
}
