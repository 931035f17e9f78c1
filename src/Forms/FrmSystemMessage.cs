/*
 * Shows a message with an information icon and a single OK button. Its check box state is read
 * through DontShowMessageAgain after the dialog closes.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The message of the data source's administrator, shown when the data source opens; it can
    /// be hidden until it changes.
    /// </summary>
    public class FrmSystemMessage : FrmChoiceMessage
    {
        private CheckBox chkDontShowMessageAgain;

        public FrmSystemMessage(string message)
        {
            MessageText = message;
            MessageImage = System.Drawing.SystemIcons.Information.ToBitmap();
        }

        public bool DontShowMessageAgain
        {
            get { return this.chkDontShowMessageAgain.Checked; }
        }

        /// <summary>
        /// The check box sits 64 pixels above the bottom of the client area. BringToFront keeps
        /// controls added by the base class from covering it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            this.chkDontShowMessageAgain = new CheckBox();
            this.chkDontShowMessageAgain.AutoSize = true;
            this.chkDontShowMessageAgain.Location = new System.Drawing.Point(12, ClientSize.Height - 64);
            this.chkDontShowMessageAgain.Name = "chkDontShowMessageAgain";
            this.chkDontShowMessageAgain.Text = "Don't show this message again";
            Controls.Add(this.chkDontShowMessageAgain);
            this.chkDontShowMessageAgain.BringToFront();
            Name = "FrmSystemMessage";
        }
    }
}
