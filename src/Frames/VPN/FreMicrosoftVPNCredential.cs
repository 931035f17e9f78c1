/*
 * Edits a Windows VPN connection's name, user name, password and domain in four label-and-field
 * rows. Each text change raises PropertyChanged. The phone book properties are plain values that
 * only RefreshVPN reads: it picks a lookup by VpnPhonebookType, reloads the name list, and keeps
 * the text that was shown. The phone book must be set before calling RefreshVPN, because setting
 * the properties does not reload the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// Name, user name, password and domain of a Windows VPN connection. The names offered are
    /// those of the phone book the connection uses (the system one, a file, an embedded or a
    /// linked document).
    /// </summary>
    public class FreMicrosoftVPNCredential : FreBase, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Uses the default DropDown style, so VPNName can be typed and need not be one of the
        /// listed names.
        /// </summary>
        private ComboBox cbName;
        private Label lblDomain;
        private Label lblName;
        private Label lblPassword;
        private Label lblUserName;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised with the changed control's name, such as "txtUserName", not the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        public string VPNDomain
        {
            get { return this.txtDomain.Text; }
            set { this.txtDomain.Text = value; }
        }

        public string VPNName
        {
            get { return this.cbName.Text; }
            set { this.cbName.Text = value; }
        }

        public string VPNPassword
        {
            get { return this.txtPassword.Password; }
            set { this.txtPassword.Password = value; }
        }

        /// <summary>
        /// Used only when VpnPhonebookType is FileSpecific.
        /// </summary>
        [DefaultValue(null)]
        public string VPNPhonebook { get; set; }

        /// <summary>
        /// Used only when VpnPhonebookType is Linked.
        /// </summary>
        [DefaultValue(null)]
        public string VpnPhonebookConnectionID { get; set; }

        /// <summary>
        /// Used, together with VpnPhonebookEmbeddedData, only when VpnPhonebookType is Embedded.
        /// </summary>
        [DefaultValue(null)]
        public string VpnPhonebookEmbedded { get; set; }

        [DefaultValue(null)]
        public string VpnPhonebookEmbeddedData { get; set; }

        [DefaultValue(PhonebookTypeList.Default)]
        public PhonebookTypeList VpnPhonebookType { get; set; }

        public string VPNUserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reloads the VPN names offered from the phone book set in the properties.
        /// </summary>
        public void RefreshVPN()
        {
            // The shown name is saved and put back after the list is rebuilt, even if it is not
            // among the new names.
            string name = this.cbName.Text;
            string[] names;
            switch (VpnPhonebookType)
            {
                case PhonebookTypeList.Embedded:
                    names = VPNMicrosoftOpener.GetMicrosoftVPNNamesFromEmbeddedPhoneBook(VpnPhonebookEmbedded, VpnPhonebookEmbeddedData);
                    break;
                case PhonebookTypeList.Linked:
                    names = VPNMicrosoftOpener.GetMicrosoftVPNNamesFromLinkedPhoneBook(VpnPhonebookConnectionID);
                    break;
                case PhonebookTypeList.FileSpecific:
                    names = VPNMicrosoftOpener.GetMicrosoftVPNNames(VPNPhonebook);
                    break;
                // Default, and any value not listed above, read the system phone book by passing
                // null.
                default:
                    names = VPNMicrosoftOpener.GetMicrosoftVPNNames(null);
                    break;
            }

            this.cbName.Items.Clear();
            // A null result leaves the list empty rather than throwing.
            if (names != null)
            {
                this.cbName.Items.AddRange(names);
            }

            this.cbName.Text = name;
        }

        /// <summary>
        /// Builds four rows, 0 to 3, at tops 3, 33, 63 and 93; the last field ends at y 114, inside
        /// the 128-pixel height.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.lblName = new Label();
            this.cbName = new ComboBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.lblDomain = new Label();
            this.txtDomain = new TextBox();
            SuspendLayout();

            AddRow(this.lblName, "lblName", "Name", this.cbName, "cbName", 0);
            AddRow(this.lblUserName, "lblUserName", "User name", this.txtUserName, "txtUserName", 1);
            AddRow(this.lblPassword, "lblPassword", "Password", this.txtPassword, "txtPassword", 2);
            AddRow(this.lblDomain, "lblDomain", "Domain", this.txtDomain, "txtDomain", 3);

            Size = new Size(313, 128);
            ResumeLayout(false);
        }

        private void AddRow(Label label, string labelName, string text, Control field, string fieldName, int row)
        {
            // Rows are 30 pixels apart, so row 2 starts at 63; the label is 3 pixels lower so its
            // text lines up with the field's text.
            int top = 3 + (row * 30);
            label.AutoSize = true;
            label.Location = new Point(0, top + 3);
            label.Name = labelName;
            label.Text = text;

            field.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            field.Location = new Point(100, top);
            field.Name = fieldName;
            field.Size = new Size(210, 21);
            field.Tag = "[Value]";
            // The lambda captures this row's field name, so each field reports its own name.
            field.TextChanged += (sender, e) => OnPropertyChanged(fieldName);

            Controls.Add(label);
            Controls.Add(field);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
