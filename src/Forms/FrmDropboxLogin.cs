/*
 * A fixed-size dialog that shows a Dropbox account's e-mail in a read-only box and collects its
 * password. The caller sets Email, and optionally ActionDescription, shows the dialog, then reads
 * Password once it closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of a Dropbox account whose e-mail is shown.
    /// </summary>
    public class FrmDropboxLogin : FrmBasePassword
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private HorizontalPanel horizontalPanel;
        private Label lblEmail;
        private Label lblPassword;
        private TextBox txtEmail;
        private PasswordTextBox txtPassword;

        #endregion

        #region Properties

        /// <summary>
        /// The text of the button that confirms.
        /// </summary>
        public string ActionDescription
        {
            get { return this.butOk.Text; }
            set { this.butOk.Text = value; }
        }

        /// <summary>
        /// Filled in by the caller before the dialog is shown. The box is read-only, so the value
        /// read back is the one that was set.
        /// </summary>
        public string Email
        {
            get { return this.txtEmail.Text; }
            set { this.txtEmail.Text = value; }
        }

        /// <summary>
        /// Read from the password box's Password property rather than its Text. There is no setter,
        /// so the dialog always starts with an empty password.
        /// </summary>
        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base setup runs first, and then this form's own controls are built on top of it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Tab order puts the password box first (TabIndex 0), then OK, then Cancel. Enter triggers
        /// OK and Escape triggers Cancel, and each closes the dialog with its own DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(16, 19);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail";
            this.txtEmail.Location = new Point(106, 15);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new Size(260, 21);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(16, 46);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(106, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(260, 21);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(224, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(310, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(400, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(400, 118);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropboxLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dropbox login";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
