/*
 * A fixed information message on the typing macro syntax, shown through FrmChoiceMessage with one
 * OK choice that is also the accept button.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Help on the typing macro syntax: text is typed as is, special keys go in braces.
    /// </summary>
    public class FrmHelpTypingMacro : FrmChoiceMessage
    {
        public FrmHelpTypingMacro()
        {
            // The listed keys and variables are plain text; this class checks none of them against
            // what macro typing supports.
            MessageText = "The macro is typed in the session as written. Special keys are written in braces: {ENTER}, {TAB}, {ESC}, {BACKSPACE}, {DELETE}, {UP}, {DOWN}, {LEFT}, {RIGHT}, {HOME}, {END}, {F1} to {F12}. {DELAY} pauses for the configured delay. Variables such as $USERNAME$ and $PASSWORD$ are replaced before typing.";
            MessageImage = System.Drawing.SystemIcons.Information.ToBitmap();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            ClientSize = new System.Drawing.Size(450, 200);
            Name = "FrmHelpTypingMacro";
        }
    }
}
