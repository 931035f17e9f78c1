/*
 * Edits a credential override through the CredentialOverrideData object the frame owns. The caller
 * fills that object, LoadConnectionInControls copies it into the check box and fields, and
 * SaveConnectionFromControls copies the fields back. SetControlStates enables the user name,
 * password and domain boxes only while the override box is checked. It runs on each change of the
 * box and at the end of every load.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.ConnectionSettings
{
    /// <summary>
    /// Credentials that replace those of the entry (main, tools or VPN credentials): a check box
    /// to override them and the user name, password and domain to use. The override object fills
    /// CredentialOverrideData, the frame shows it, and saving writes the fields back into it.
    /// </summary>
    public class FreCredentialConnectionOverride : FreBase
    {
        #region Fields

        /// <summary>
        /// Readonly and created with the frame, so CredentialOverrideData is never null and every
        /// load and save works on the same object.
        /// </summary>
        private readonly CredentialOverrideData credentialOverrideData = new CredentialOverrideData();
        private CheckBox chkOverrideCredential;
        private Label lblDomain;
        private Label lblPassword;
        private Label lblUserName;
        private TextBox txtDomain;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion Fields

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CredentialOverrideData CredentialOverrideData
        {
            get { return this.credentialOverrideData; }
        }

        #endregion Properties

        #region Methods

        public void LoadConnectionInControls(BaseConnectionOverride connectionOverride, ConnectionOverrideMode overrideMode)
        {
            this.chkOverrideCredential.Checked = this.credentialOverrideData.OverrideCredential;
            this.txtUserName.Text = this.credentialOverrideData.UserName;
            this.txtPassword.Password = this.credentialOverrideData.Password;
            this.txtDomain.Text = this.credentialOverrideData.Domain;
            // Called explicitly because setting Checked to the value it already has raises no
            // CheckedChanged, which would leave the fields' enabled state unchanged.
            SetControlStates();
        }

        public void SaveConnectionFromControls(BaseConnectionOverride connectionOverride)
        {
            this.credentialOverrideData.OverrideCredential = this.chkOverrideCredential.Checked;
            this.credentialOverrideData.UserName = this.txtUserName.Text;
            this.credentialOverrideData.Password = this.txtPassword.Password;
            this.credentialOverrideData.Domain = this.txtDomain.Text;
        }

        /// <summary>
        /// Only enables or disables the fields; their text is kept, so unchecking the box does not
        /// clear them.
        /// </summary>
        public void SetControlStates()
        {
            bool enabled = this.chkOverrideCredential.Checked;
            this.txtUserName.Enabled = enabled;
            this.txtPassword.Enabled = enabled;
            this.txtDomain.Enabled = enabled;
        }

        protected override void DoInitializeComponent()
        {
            this.chkOverrideCredential = new CheckBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.lblDomain = new Label();
            this.txtDomain = new TextBox();
            SuspendLayout();

            this.chkOverrideCredential.AutoSize = true;
            this.chkOverrideCredential.Location = new Point(0, 2);
            this.chkOverrideCredential.Name = "chkOverrideCredential";
            this.chkOverrideCredential.Text = "Override credentials";
            this.chkOverrideCredential.CheckedChanged += (sender, e) => SetControlStates();
            Controls.Add(this.chkOverrideCredential);

            AddRow(this.lblUserName, "lblUserName", "User name", this.txtUserName, "txtUserName", 1);
            AddRow(this.lblPassword, "lblPassword", "Password", this.txtPassword, "txtPassword", 2);
            AddRow(this.lblDomain, "lblDomain", "Domain", this.txtDomain, "txtDomain", 3);

            Size = new Size(400, 112);
            ResumeLayout(false);
        }

        private void AddRow(Label label, string labelName, string text, Control field, string fieldName, int row)
        {
            // Rows are 27 pixels apart below the check box: row 1 starts at 29, row 2 at 56, row 3
            // at 83. Labels sit 3 pixels lower to line up with the text boxes.
            int top = 2 + (row * 27);
            label.AutoSize = true;
            label.Location = new Point(16, top + 3);
            label.Name = labelName;
            label.Text = text;

            // Right anchoring makes the field widen with the frame from its 276-pixel width.
            field.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            field.Location = new Point(120, top);
            field.Name = fieldName;
            field.Size = new Size(276, 21);
            field.Tag = "[Value]";

            Controls.Add(label);
            Controls.Add(field);
        }

        #endregion Methods
    }
}
