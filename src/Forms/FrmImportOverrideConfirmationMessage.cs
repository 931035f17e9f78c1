/*
 * A five-choice question: Cancel, No to all, No, Yes to all and Yes. Each button carries both a
 * dialog result and an OverrideMessageAction, and Action turns the chosen value back into that
 * enum.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks whether an imported entry replaces the existing one (for this one or for all).
    /// </summary>
    public class FrmImportOverrideConfirmationMessage : FrmChoiceMessage
    {
        public FrmImportOverrideConfirmationMessage(string message)
        {
            MessageText = message;
            MessageImage = System.Drawing.SystemIcons.Question.ToBitmap();
        }

        public OverrideMessageAction Action
        {
            // Falls back to Cancel when Choice holds no OverrideMessageAction, for example when no
            // button set it.
            get { return Choice is OverrideMessageAction ? (OverrideMessageAction)Choice : OverrideMessageAction.Cancel; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, OverrideMessageAction.Cancel);
            AddChoice("butNoToAll", "No to all", DialogResult.No, OverrideMessageAction.NoToAll);
            AddChoice("butNo", "No", DialogResult.No, OverrideMessageAction.No);
            AddChoice("butYesToAll", "Yes to all", DialogResult.Yes, OverrideMessageAction.YesToAll);
            AcceptButton = AddChoice("butYes", "Yes", DialogResult.Yes, OverrideMessageAction.Yes);
            Name = "FrmImportOverrideConfirmationMessage";
        }
    }
}
