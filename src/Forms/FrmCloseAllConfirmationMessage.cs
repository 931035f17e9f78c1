/*
 * Confirms closing all sessions with Cancel, Log off all or Close all; Action gives the pressed
 * choice.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks whether the opened sessions are closed, or logged off where the session allows it.
    /// </summary>
    public class FrmCloseAllConfirmationMessage : FrmChoiceMessage
    {
        public FrmCloseAllConfirmationMessage()
        {
            MessageText = "Close all the opened sessions?";
            MessageImage = System.Drawing.SystemIcons.Question.ToBitmap();
        }

        public CloseAllConnectionAction Action
        {
            // A Cancel press or a close without a choice leaves Choice null, which maps to
            // CloseAll.
            get { return Choice is CloseAllConnectionAction ? (CloseAllConnectionAction)Choice : CloseAllConnectionAction.CloseAll; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, null);
            AddChoice("butLogOffAll", "Log off all", DialogResult.OK, CloseAllConnectionAction.LogOffAll);
            AcceptButton = AddChoice("butCloseAll", "Close all", DialogResult.OK, CloseAllConnectionAction.CloseAll);
            Name = "FrmCloseAllConfirmationMessage";
        }
    }
}
