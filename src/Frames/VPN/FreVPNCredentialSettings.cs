/*
 * Edits the name, user name, password and domain held in an entry's VPNConnection.
 * DoInitializeComponent stacks four labelled fields through AddField, which moves a shared running
 * top down after each row. LoadConnectionInControls copies the four values in and then calls the
 * base, which sets the control states. SaveConnectionFromControls writes them back and returns
 * true every time, so it never keeps the editor open.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN settings of the kinds that need a name (or host), a user name, a password and a
    /// domain, read from and written to the entry's VPN settings.
    /// </summary>
    public class FreVPNCredentialSettings : FreVPNSettings
    {
        #region Fields

        /// <summary>
        /// The top of the next row; it starts at 3 and each AddField call moves it down by 28.
        /// </summary>
        private int nextTop = 3;
        private TextBox txtDomain;
        private TextBox txtName;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion Fields

        #region Constructors

        public FreVPNCredentialSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }

        #endregion Constructors

        #region Methods

        public override void LoadConnectionInControls(Connection connection)
        {
            VPNConnection vpn = connection.VPN;
            this.txtName.Text = vpn.Name;
            this.txtUserName.Text = vpn.UserName;
            this.txtPassword.Password = vpn.Password;
            this.txtDomain.Text = vpn.Domain;
            // Runs after the fields are filled, so SetControlStates sees the loaded values.
            base.LoadConnectionInControls(connection);
        }

        public override bool SaveConnectionFromControls(Connection connection)
        {
            VPNConnection vpn = connection.VPN;
            vpn.Name = this.txtName.Text;
            vpn.UserName = this.txtUserName.Text;
            vpn.Password = this.txtPassword.Password;
            vpn.Domain = this.txtDomain.Text;
            return true;
        }

        protected override void DoInitializeComponent()
        {
            this.txtName = AddField<TextBox>("txtName", "Name");
            this.txtUserName = AddField<TextBox>("txtUserName", "User name");
            this.txtPassword = AddField<PasswordTextBox>("txtPassword", "Password");
            this.txtDomain = AddField<TextBox>("txtDomain", "Domain");
        }

        /// <summary>
        /// The new() constraint lets one helper make both plain TextBox and PasswordTextBox fields;
        /// the four rows land at tops 3, 31, 59 and 87.
        /// </summary>
        private T AddField<T>(string name, string text)
            where T : TextBox, new()
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(0, this.nextTop + 3);
            // Drops the three-letter prefix of the field name, so "txtDomain" gives "lblDomain";
            // names shorter than three characters throw.
            label.Name = "lbl" + name.Substring(3);
            label.Text = text;

            T field = new T();
            field.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            field.Location = new Point(110, this.nextTop);
            field.Name = name;
            field.Size = new Size(250, 21);
            field.Tag = "[Value]";

            Controls.Add(label);
            Controls.Add(field);
            this.nextTop += 28;
            return field;
        }

        #endregion Methods
    }
}
