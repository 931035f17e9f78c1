using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The status message of an entry (for example why it is locked), with its image.
    /// </summary>
    public class FrmConnectionStatusMessage : FrmChoiceMessage
    {
        public Image Image
        {
            get { return MessageImage; }
            set { MessageImage = value; }
        }

        public string Message
        {
            get { return MessageText; }
            set { MessageText = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            Name = "FrmConnectionStatusMessage";
        }
    }
}
