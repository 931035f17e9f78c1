/*
 * Dialog whose controls sit in a two-column table, with labels on the left and inputs on the
 * right. LoadInControls fills the controls from a settings object, SaveFromControls builds a new
 * one from them, and CanSaveFromControls is the check to run before saving. SetControlStates
 * enables the address, port and bypass controls only for the Custom type. It enables the
 * credential boxes only when the credentials box is also ticked, and it runs on type or checkbox
 * changes and after loading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits proxy settings: none, the system's, or a custom address with an optional bypass list
    /// and credentials.
    /// </summary>
    public class FrmProxySettings : FrmBase
    {
        #region Fields

        private ComboBox cbProxySettingType;
        private CheckBox chkBypassOnLocal;
        private CheckBox chkUseSpecificCredential;
        private NumericUpDown numPort;
        private TableLayoutPanel table;
        private TextBox txtAddress;
        private TextBox txtBypassList;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion

        #region Methods

        public bool CanSaveFromControls()
        {
            // The address is required only for the Custom type; other types pass whatever the
            // fields hold.
            if (Combo.GetValue<ProxySettingType>(this.cbProxySettingType) == ProxySettingType.Custom && string.IsNullOrEmpty(this.txtAddress.Text.Trim()))
            {
                UIManager.ShowValidationMessage("The proxy address is required.", this.txtAddress);
                return false;
            }

            return true;
        }

        public void LoadInControls(Option.ProxySettings proxySettings)
        {
            // A null argument loads the defaults of a new settings object.
            proxySettings = proxySettings ?? new Option.ProxySettings();
            Combo.SetValue(this.cbProxySettingType, proxySettings.ProxySettingType);
            this.txtAddress.Text = proxySettings.Address;
            // The value is clamped into the control's range, so a stored 70000 shows as 65535; a
            // value outside it would make setting Value throw.
            this.numPort.Value = Math.Max(this.numPort.Minimum, Math.Min(this.numPort.Maximum, proxySettings.Port));
            this.chkBypassOnLocal.Checked = proxySettings.BypassOnLocal;
            this.txtBypassList.Text = proxySettings.BypassList;
            this.chkUseSpecificCredential.Checked = proxySettings.UseSpecificCredential;
            this.txtDomain.Text = proxySettings.Domain;
            this.txtUserName.Text = proxySettings.UserName;
            this.txtPassword.Text = proxySettings.Password;
            // This call is made directly because setting an unchanged selection or check state
            // raises no change event to update the enabled states.
            this.SetControlStates();
        }

        public Option.ProxySettings SaveFromControls()
        {
            // Disabled fields are still read, so values typed under Custom are kept when another
            // type is chosen.
            return new Option.ProxySettings
            {
                ProxySettingType = Combo.GetValue<ProxySettingType>(this.cbProxySettingType),
                Address = this.txtAddress.Text.Trim(),
                Port = (int)this.numPort.Value,
                BypassOnLocal = this.chkBypassOnLocal.Checked,
                BypassList = this.txtBypassList.Text.Trim(),
                UseSpecificCredential = this.chkUseSpecificCredential.Checked,
                Domain = this.txtDomain.Text.Trim(),
                UserName = this.txtUserName.Text.Trim(),
                Password = this.txtPassword.Password
            };
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.table = new TableLayoutPanel();
            this.cbProxySettingType = new ComboBox();
            this.txtAddress = new TextBox();
            this.numPort = new NumericUpDown();
            this.chkBypassOnLocal = new CheckBox();
            this.txtBypassList = new TextBox();
            this.chkUseSpecificCredential = new CheckBox();
            this.txtDomain = new TextBox();
            this.txtUserName = new TextBox();
            this.txtPassword = new PasswordTextBox();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(8);
            this.cbProxySettingType.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.Load(this.cbProxySettingType, ProxySettingType.NoProxy);
            this.cbProxySettingType.SelectedIndexChanged += (sender, e) => this.SetControlStates();
            this.numPort.Maximum = 65535;
            this.chkBypassOnLocal.Text = "Bypass proxy server for local addresses";
            this.chkUseSpecificCredential.Text = "Use specific credentials";
            this.chkUseSpecificCredential.CheckedChanged += (sender, e) => this.SetControlStates();
            this.AddRow("Proxy", this.cbProxySettingType);
            this.AddRow("Address", this.txtAddress);
            this.AddRow("Port", this.numPort);
            this.AddRow(null, this.chkBypassOnLocal);
            this.AddRow("Bypass list", this.txtBypassList);
            this.AddRow(null, this.chkUseSpecificCredential);
            this.AddRow("Domain", this.txtDomain);
            this.AddRow("User name", this.txtUserName);
            this.AddRow("Password", this.txtPassword);

            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(256, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(337, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(424, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(424, 330);
            this.Controls.Add(this.table);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProxySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proxy Settings";
        }

        private void AddRow(string label, Control control)
        {
            // RowCount++ yields the old count, which becomes the new row's index, so the first row
            // gets 0.
            int row = this.table.RowCount++;
            this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // A null label leaves column 0 of the row empty, as for the two checkboxes.
            if (label != null)
            {
                this.table.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = label }, 0, row);
            }

            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.table.Controls.Add(control, 1, row);
        }

        private void SetControlStates()
        {
            bool custom = Combo.GetValue<ProxySettingType>(this.cbProxySettingType) == ProxySettingType.Custom;
            this.txtAddress.Enabled = custom;
            this.numPort.Enabled = custom;
            this.chkBypassOnLocal.Enabled = custom;
            this.txtBypassList.Enabled = custom;
            this.chkUseSpecificCredential.Enabled = custom;
            bool credentials = custom && this.chkUseSpecificCredential.Checked;
            this.txtDomain.Enabled = credentials;
            this.txtUserName.Enabled = credentials;
            this.txtPassword.Enabled = credentials;
        }

        #endregion
    }
}
