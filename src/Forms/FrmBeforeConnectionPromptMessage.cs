/*
 * Message dialog with Cancel, OK and a masked passcode box whose text Passcode returns.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The message an entry shows before it opens; when the entry asks for one, a passcode is
    /// typed to go on.
    /// </summary>
    public class FrmBeforeConnectionPromptMessage : FrmChoiceMessage
    {
        private PasswordTextBox txtPasscode;

        public string Passcode
        {
            get { return this.txtPasscode.Password; }
        }

        public string PromptMessage
        {
            get { return MessageText; }
            set { MessageText = value; }
        }

        /// <summary>
        /// The base layout runs first, so ClientSize is 160 high and the passcode box lands at y =
        /// 160 - 72 = 88, inside the message label's area; BringToFront keeps it above that label.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, null);
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            this.txtPasscode = new PasswordTextBox();
            this.txtPasscode.Location = new System.Drawing.Point(70, ClientSize.Height - 72);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.Size = new System.Drawing.Size(200, 21);
            Controls.Add(this.txtPasscode);
            this.txtPasscode.BringToFront();
            Name = "FrmBeforeConnectionPromptMessage";
        }
    }
}
