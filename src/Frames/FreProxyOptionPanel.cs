/*
 * Options page for proxy settings that reads and writes the ProxySettings object held by the
 * hosting FrmOptionsBase, creating that object on first use. Outside such a form it falls back to
 * the option's DefaultProxy when loading, and stores a new object in DefaultProxy when saving. The
 * proxy type combo and the credentials check box both rerun SetControlStates, which enables the
 * address, bypass and credential fields only for a custom proxy.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Proxy options page: edits the proxy settings held by the options window, which the window
    /// writes to the options once every page has saved.
    /// </summary>
    public class FreProxyOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private ComboBox cboProxySettingType;
        private TextBox txtAddress;
        private NumericUpDown nudPort;
        private CheckBox chkBypassOnLocal;
        private TextBox txtBypassList;
        private CheckBox chkUseSpecificCredential;
        private TextBox txtDomain;
        private TextBox txtUserName;
        private TextBox txtPassword;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Returns null only when the hosting form is not a FrmOptionsBase. Otherwise every call on
        /// this page shares the form's single instance.
        /// </summary>
        private Option.ProxySettings ProxySettings
        {
            get
            {
                var form = this.Form as FrmOptionsBase;
                if (form == null)
                {
                    return null;
                }

                if (form.ProxySettings == null)
                {
                    form.ProxySettings = new Option.ProxySettings();
                }

                return form.ProxySettings;
            }
        }

        #endregion Properties

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            Option.ProxySettings settings = this.ProxySettings ?? option.DefaultProxy ?? new Option.ProxySettings();
            this.cboProxySettingType.SelectedItem = settings.ProxySettingType;
            this.txtAddress.Text = settings.Address;
            // The port is clamped to the control's range of 0 to 65535, since a NumericUpDown
            // rejects values outside it. For example, 70000 shows as 65535 and -1 shows as 0.
            this.nudPort.Value = Math.Max(0, Math.Min(65535, settings.Port));
            this.chkBypassOnLocal.Checked = settings.BypassOnLocal;
            this.txtBypassList.Text = settings.BypassList;
            this.chkUseSpecificCredential.Checked = settings.UseSpecificCredential;
            this.txtDomain.Text = settings.Domain;
            this.txtUserName.Text = settings.UserName;
            this.txtPassword.Text = settings.Password;
            this.SetControlStates();
        }

        public override void SaveOptionFromControls(Option option)
        {
            // With a hosting form, the edits go into the form's object and option is left
            // untouched. Without one, a new object becomes option.DefaultProxy.
            Option.ProxySettings settings = this.ProxySettings;
            if (settings == null)
            {
                settings = new Option.ProxySettings();
                option.DefaultProxy = settings;
            }

            settings.ProxySettingType = (ProxySettingType)this.cboProxySettingType.SelectedItem;
            settings.Address = this.txtAddress.Text;
            settings.Port = (int)this.nudPort.Value;
            settings.BypassOnLocal = this.chkBypassOnLocal.Checked;
            settings.BypassList = this.txtBypassList.Text;
            settings.UseSpecificCredential = this.chkUseSpecificCredential.Checked;
            settings.Domain = this.txtDomain.Text;
            settings.UserName = this.txtUserName.Text;
            settings.Password = this.txtPassword.Text;
        }

        public override void SetControlStates()
        {
            // Equals is called on the enum constant, so a null SelectedItem gives false instead of
            // throwing. The credential fields need both a custom proxy and a ticked box: Custom
            // with the box unchecked enables the address but not the user name.
            bool custom = ProxySettingType.Custom.Equals(this.cboProxySettingType.SelectedItem);
            this.txtAddress.Enabled = custom;
            this.nudPort.Enabled = custom;
            this.chkBypassOnLocal.Enabled = custom;
            this.txtBypassList.Enabled = custom;
            this.chkUseSpecificCredential.Enabled = custom;
            this.txtDomain.Enabled = custom && this.chkUseSpecificCredential.Checked;
            this.txtUserName.Enabled = custom && this.chkUseSpecificCredential.Checked;
            this.txtPassword.Enabled = custom && this.chkUseSpecificCredential.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { AutoScroll = true, ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            this.cboProxySettingType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboProxySettingType" };
            this.cboProxySettingType.Items.AddRange(new object[] { ProxySettingType.Default, ProxySettingType.NoProxy, ProxySettingType.Custom });
            this.cboProxySettingType.SelectedItem = ProxySettingType.NoProxy;
            this.cboProxySettingType.SelectedIndexChanged += (sender, e) => this.SetControlStates();
            this.AddRow("Proxy", this.cboProxySettingType);

            this.txtAddress = (TextBox)this.AddRow("Address", new TextBox { Name = "txtAddress" });
            this.nudPort = (NumericUpDown)this.AddRow("Port", new NumericUpDown { Maximum = 65535, Name = "nudPort" });
            this.chkBypassOnLocal = (CheckBox)this.AddRow(null, new CheckBox { AutoSize = true, Name = "chkBypassOnLocal", Text = "Bypass the proxy for local addresses" });
            this.txtBypassList = (TextBox)this.AddRow("Bypass list", new TextBox { Name = "txtBypassList" });
            this.chkUseSpecificCredential = (CheckBox)this.AddRow(null, new CheckBox { AutoSize = true, Name = "chkUseSpecificCredential", Text = "Use specific credentials" });
            this.chkUseSpecificCredential.CheckedChanged += (sender, e) => this.SetControlStates();
            this.txtDomain = (TextBox)this.AddRow("Domain", new TextBox { Name = "txtDomain" });
            this.txtUserName = (TextBox)this.AddRow("User name", new TextBox { Name = "txtUserName" });
            this.txtPassword = (TextBox)this.AddRow("Password", new TextBox { Name = "txtPassword", UseSystemPasswordChar = true });

            this.Controls.Add(this.tblSettings);
            this.Name = "FreProxyOptionPanel";
        }

        private Control AddRow(string caption, Control control)
        {
            if (caption != null)
            {
                // Rows are filled in order, with RowCount used as the next free row. A null
                // caption leaves column 0 empty. The label's name swaps the control's three-letter
                // prefix for "lbl", so "txtDomain" gives "lblDomain".
                this.tblSettings.Controls.Add(new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "lbl" + control.Name.Substring(3), Text = caption }, 0, this.tblSettings.RowCount);
            }

            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tblSettings.Controls.Add(control, 1, this.tblSettings.RowCount);
            // RowCount is incremented only after both adds, which keeps a caption and its control
            // on the same row.
            this.tblSettings.RowCount++;
            return control;
        }

        #endregion Methods
    }
}
