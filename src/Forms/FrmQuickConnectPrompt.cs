/*
 * Builds a two-column table of label and field rows and a Connect/Cancel panel. When options
 * exist, the host combo is prefilled with the stored quick-connect hosts. Connect checks the host,
 * packs the fields into a QuickConnectParameter and passes it to QuickConnectManager. The dialog
 * closes with OK only when that call returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Opens a host at once (RDP, VNC or web), with optional credentials; the dialog closes when
    /// the session is opened.
    /// </summary>
    public class FrmQuickConnectPrompt : FrmBase
    {
        #region Fields

        private ComboBox cbHost;
        private ComboBox cbType;
        private TableLayoutPanel table;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.table = new TableLayoutPanel();
            this.cbHost = new ComboBox();
            this.cbType = new ComboBox();
            this.txtUserName = new TextBox();
            this.txtDomain = new TextBox();
            this.txtPassword = new PasswordTextBox();
            Button butConnect = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(8);
            if (OptionManager.Options != null && OptionManager.Options.QuickConnect != null)
            {
                foreach (string host in OptionManager.Options.QuickConnect)
                {
                    this.cbHost.Items.Add(host);
                }
            }

            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] { "RDP", "VNC", "WEB" });
            this.cbType.SelectedIndex = 0;
            this.AddRow("Host", this.cbHost);
            this.AddRow("Type", this.cbType);
            this.AddRow("User name", this.txtUserName);
            this.AddRow("Domain", this.txtDomain);
            this.AddRow("Password", this.txtPassword);

            butConnect.Location = new Point(236, 8);
            butConnect.Size = new Size(75, 23);
            butConnect.Text = "Connect";
            butConnect.Click += this.butConnect_Click;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(317, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butConnect);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = butConnect;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(404, 210);
            this.Controls.Add(this.table);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmQuickConnectPrompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Quick Connect";
        }

        private void AddRow(string label, Control control)
        {
            // RowCount++ yields the old count, so each call takes the next free row: the first
            // call (Host) gets row 0 and the fifth (Password) gets row 4.
            int row = this.table.RowCount++;
            this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.table.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = label }, 0, row);
            // Anchoring both sides stretches the field across the percent-sized second column.
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.table.Controls.Add(control, 1, row);
        }

        private void butConnect_Click(object sender, EventArgs e)
        {
            // Trimming makes a whitespace-only host count as empty.
            string host = this.cbHost.Text.Trim();
            if (string.IsNullOrEmpty(host))
            {
                UIManager.ShowValidationMessage("The host is required.", this.cbHost);
                return;
            }

            // The type is the selected combo string ("RDP", "VNC" or "WEB"). The mode follows the
            // DefaultOpenEmbedded option.
            QuickConnectManager.QuickConnectParameter parameter = new QuickConnectManager.QuickConnectParameter
            {
                HostName = host,
                QuickConnectType = (string)this.cbType.SelectedItem,
                ConnectionMode = OptionManager.Options.DefaultOpenEmbedded ? OpenConnectionMode.EMBEDDED : OpenConnectionMode.EXTERNAL,
                UserName = this.txtUserName.Text.Trim(),
                Domain = this.txtDomain.Text.Trim()
            };
            // An empty password leaves Password unset instead of passing an empty secure string.
            if (!string.IsNullOrEmpty(this.txtPassword.Password))
            {
                parameter.Password = StringUtils.ToSecureString(this.txtPassword.Password);
            }

            // On failure the dialog stays open so the user can adjust the fields.
            if (QuickConnectManager.QuickConnect(parameter))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
