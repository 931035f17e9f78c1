/*
 * A fixed information message about the pattern syntax, shown through FrmChoiceMessage with a
 * single OK choice that is also the accept button.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Help on the pattern syntax of the password generator.
    /// </summary>
    public class FrmHelpPasswordGenerator : FrmChoiceMessage
    {
        public FrmHelpPasswordGenerator()
        {
            // The text lists each placeholder letter and the [...], backslash and {n} forms; for
            // example, d{4} yields four random digits. It is a constant string, so nothing here
            // keeps it in step with the generator's actual parsing.
            MessageText = "Each placeholder of the pattern is replaced by a random character of its set:\r\n"
                + "d digit, l lower case, u upper case, L mixed case, a lower case or digit, A mixed case or digit, U upper case or digit, "
                + "h lower hex, H upper hex, v lower vowel, V mixed vowel, Z upper vowel, c lower consonant, C mixed consonant, z upper consonant, "
                + "p punctuation, b bracket, s special, S any printable, x high ANSI.\r\n"
                + "[...] picks one character of a custom set, \\ takes the next character literally, "
                + "and {n} repeats the preceding character n times (for example d{4}). Any other character is kept as is.";
            MessageImage = System.Drawing.SystemIcons.Information.ToBitmap();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            ClientSize = new System.Drawing.Size(480, 260);
            Name = "FrmHelpPasswordGenerator";
        }
    }
}
