/*
 * A fixed-size dialog that asks for the security code of a two-step Dropbox sign-in. The caller
 * may relabel the OK button through ActionDescription, shows the dialog, and reads SecurityCode
 * after it closes.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the security code Dropbox sent for a two-step sign-in.
    /// </summary>
    public class FrmDropboxSecurityCodeLogin : FrmBasePassword
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private HorizontalPanel horizontalPanel;
        private Label lblSecurityCode;
        private TextBox txtSecurityCode;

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
        /// Spaces around the typed code are trimmed, so " 123456 " is read as "123456", and a box
        /// holding only spaces gives an empty string.
        /// </summary>
        public string SecurityCode
        {
            get { return this.txtSecurityCode.Text.Trim(); }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// The code box has TabIndex 0, so it takes the initial focus. Enter confirms with OK and
        /// Escape cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSecurityCode = new Label();
            this.txtSecurityCode = new TextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.lblSecurityCode.AutoSize = true;
            this.lblSecurityCode.Location = new Point(16, 19);
            this.lblSecurityCode.Name = "lblSecurityCode";
            this.lblSecurityCode.Text = "Security code";
            this.txtSecurityCode.Location = new Point(106, 15);
            this.txtSecurityCode.Name = "txtSecurityCode";
            this.txtSecurityCode.Size = new Size(260, 21);
            this.txtSecurityCode.TabIndex = 0;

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
            this.ClientSize = new Size(400, 92);
            this.Controls.Add(this.lblSecurityCode);
            this.Controls.Add(this.txtSecurityCode);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropboxSecurityCodeLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dropbox security code";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
