using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells that the data source requires a Google Authenticator account and asks whether to
    /// configure one now: Yes closes with OK, No with Cancel.
    /// </summary>
    public class FrmGoogleAuthentificatorAccountRequired : FrmChoiceMessage
    {
        public FrmGoogleAuthentificatorAccountRequired(string message)
        {
            MessageText = message;
            MessageImage = System.Drawing.SystemIcons.Question.ToBitmap();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            CancelButton = AddChoice("butNo", "No", DialogResult.Cancel, null);
            AcceptButton = AddChoice("butYes", "Yes", DialogResult.OK, null);
            ClientSize = new System.Drawing.Size(450, 160);
            Name = "FrmGoogleAuthentificatorAccountRequired";
            Text = "Google Authenticator";
        }
    }
}
