/*
 * Options page for RDP settings: two enum choices and twelve check boxes, each mapped to one
 * Option field. LoadOptionInControls selects each enum value and ticks each box.
 * SaveOptionFromControls reads them back, writing an enum field only when its combo has a
 * selection. DoInitializeComponent creates the controls in a top-down flow panel in call order,
 * with a caption above each combo.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// RDP options page.
    /// </summary>
    public class FreRDPEntryOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private ComboBox cboRDPVersion;
        private ComboBox cboRDPLogOffMethod;
        private CheckBox chkAllowEmptyRDPPassword;
        private CheckBox chkClearRDPPasswordOnDisconnect;
        private CheckBox chkDisableEmbeddedRDPErrorMessage;
        private CheckBox chkDisableRDPLocalDevices;
        private CheckBox chkDisableRDPVirtualChannel;
        private CheckBox chkDisableRDPWinposstr;
        private CheckBox chkDisableLogoffConfirmationMessage;
        private CheckBox chkRDPSmartSizingStreched;
        private CheckBox chkFindRDPGatewayInWindowsVault;
        private CheckBox chkForceFullReconnectWithRDPGateway;
        private CheckBox chkUseRDPGenericCredential;
        private CheckBox chkUseRDPGatewayGenericCredential;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // Selection matches by value: the combo holds boxed values from Enum.GetValues, and
            // option.RDPVersion boxes to an equal object.
            this.cboRDPVersion.SelectedItem = option.RDPVersion;
            this.cboRDPLogOffMethod.SelectedItem = option.RDPLogOffMethod;
            this.chkAllowEmptyRDPPassword.Checked = option.AllowEmptyRDPPassword;
            this.chkClearRDPPasswordOnDisconnect.Checked = option.ClearRDPPasswordOnDisconnect;
            this.chkDisableEmbeddedRDPErrorMessage.Checked = option.DisableEmbeddedRDPErrorMessage;
            this.chkDisableRDPLocalDevices.Checked = option.DisableRDPLocalDevices;
            this.chkDisableRDPVirtualChannel.Checked = option.DisableRDPVirtualChannel;
            this.chkDisableRDPWinposstr.Checked = option.DisableRDPWinposstr;
            this.chkDisableLogoffConfirmationMessage.Checked = option.DisableLogoffConfirmationMessage;
            this.chkRDPSmartSizingStreched.Checked = option.RDPSmartSizingStreched;
            this.chkFindRDPGatewayInWindowsVault.Checked = option.FindRDPGatewayInWindowsVault;
            this.chkForceFullReconnectWithRDPGateway.Checked = option.ForceFullReconnectWithRDPGateway;
            this.chkUseRDPGenericCredential.Checked = option.UseRDPGenericCredential;
            this.chkUseRDPGatewayGenericCredential.Checked = option.UseRDPGatewayGenericCredential;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // A null selection leaves the stored value unchanged, rather than failing the unboxing
            // cast.
            if (this.cboRDPVersion.SelectedItem != null)
            {
                option.RDPVersion = (RDPVersion)this.cboRDPVersion.SelectedItem;
            }

            if (this.cboRDPLogOffMethod.SelectedItem != null)
            {
                option.RDPLogOffMethod = (RDPLogOffMethod)this.cboRDPLogOffMethod.SelectedItem;
            }

            // Each box maps to the Option field with the same name minus the "chk" prefix. Adding
            // a setting therefore needs a field, a line here, a line in LoadOptionInControls and
            // an AddCheckBox call.
            option.AllowEmptyRDPPassword = this.chkAllowEmptyRDPPassword.Checked;
            option.ClearRDPPasswordOnDisconnect = this.chkClearRDPPasswordOnDisconnect.Checked;
            option.DisableEmbeddedRDPErrorMessage = this.chkDisableEmbeddedRDPErrorMessage.Checked;
            option.DisableRDPLocalDevices = this.chkDisableRDPLocalDevices.Checked;
            option.DisableRDPVirtualChannel = this.chkDisableRDPVirtualChannel.Checked;
            option.DisableRDPWinposstr = this.chkDisableRDPWinposstr.Checked;
            option.DisableLogoffConfirmationMessage = this.chkDisableLogoffConfirmationMessage.Checked;
            option.RDPSmartSizingStreched = this.chkRDPSmartSizingStreched.Checked;
            option.FindRDPGatewayInWindowsVault = this.chkFindRDPGatewayInWindowsVault.Checked;
            option.ForceFullReconnectWithRDPGateway = this.chkForceFullReconnectWithRDPGateway.Checked;
            option.UseRDPGenericCredential = this.chkUseRDPGenericCredential.Checked;
            option.UseRDPGatewayGenericCredential = this.chkUseRDPGatewayGenericCredential.Checked;
        }

        /// <summary>
        /// The combos take their items from the enum types, so values added to RDPVersion or
        /// RDPLogOffMethod appear in the list with no change here.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboRDPVersion = this.AddComboBox("RDP version", "cboRDPVersion", typeof(RDPVersion));
            this.cboRDPLogOffMethod = this.AddComboBox("Log off method", "cboRDPLogOffMethod", typeof(RDPLogOffMethod));
            this.chkAllowEmptyRDPPassword = this.AddCheckBox("Allow an empty password", "chkAllowEmptyRDPPassword");
            this.chkClearRDPPasswordOnDisconnect = this.AddCheckBox("Clear the password on disconnect", "chkClearRDPPasswordOnDisconnect");
            this.chkDisableEmbeddedRDPErrorMessage = this.AddCheckBox("Disable the embedded error messages", "chkDisableEmbeddedRDPErrorMessage");
            this.chkDisableRDPLocalDevices = this.AddCheckBox("Disable the local devices", "chkDisableRDPLocalDevices");
            this.chkDisableRDPVirtualChannel = this.AddCheckBox("Disable the virtual channel", "chkDisableRDPVirtualChannel");
            this.chkDisableRDPWinposstr = this.AddCheckBox("Disable the window position", "chkDisableRDPWinposstr");
            this.chkDisableLogoffConfirmationMessage = this.AddCheckBox("Disable the log off confirmation", "chkDisableLogoffConfirmationMessage");
            this.chkRDPSmartSizingStreched = this.AddCheckBox("Stretch with smart sizing", "chkRDPSmartSizingStreched");
            this.chkFindRDPGatewayInWindowsVault = this.AddCheckBox("Find the gateway credentials in the Windows vault", "chkFindRDPGatewayInWindowsVault");
            this.chkForceFullReconnectWithRDPGateway = this.AddCheckBox("Force a full reconnect with a gateway", "chkForceFullReconnectWithRDPGateway");
            this.chkUseRDPGenericCredential = this.AddCheckBox("Use generic credentials", "chkUseRDPGenericCredential");
            this.chkUseRDPGatewayGenericCredential = this.AddCheckBox("Use generic gateway credentials", "chkUseRDPGatewayGenericCredential");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreRDPEntryOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The caption's name swaps the three-letter prefix for "lbl", so "cboRDPVersion" gives
            // "lblRDPVersion".
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            this.AddLabel(text, name);
            // The drop-down list style lets the user pick only listed values; typing free text is
            // not possible.
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            // Enum.GetValues returns the values ordered by their underlying number, which sets the
            // order of the list. An enum with no values leaves the combo empty and its selection
            // null.
            foreach (object value in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(value);
            }

            this.pnlOptions.Controls.Add(comboBox);
            return comboBox;
        }

        #endregion Methods
    }
}
