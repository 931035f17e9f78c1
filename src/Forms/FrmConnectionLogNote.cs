/*
 * Prompt with one multiline Note field, 120 pixels high with a vertical scroll bar, read and
 * written through Message; AcceptsReturn makes Enter add a line instead of pressing the default
 * button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the note (comment) kept on a connection log entry.
    /// </summary>
    public class FrmConnectionLogNote : FrmPromptBase
    {
        private TextBox txtMessage;

        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtMessage = AddTextField("txtMessage", "Note");
            this.txtMessage.AcceptsReturn = true;
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Height = 120;
            ClientSize = new Size(ClientSize.Width, 190);
            Name = "FrmConnectionLogNote";
            Text = "Log Note";
        }
    }
}
