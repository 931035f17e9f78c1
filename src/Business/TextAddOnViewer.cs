/*
 * Shows a text entry's note in a read-only, borderless rich text box that fills the control. Setup
 * must run first to parse the configuration from XML, Connect then loads the note into the box,
 * and Close clears it.
 */
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Shows the note of a text entry, read-only, in the entry's tab.
    /// </summary>
    public class TextAddOnViewer : UserControl, IEmbeddedSessionUserControl
    {
        private readonly RichTextBox richTextBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };
        private TextConfiguration configuration;

        public TextAddOnViewer()
        {
            this.Controls.Add(this.richTextBox);
        }

        public void Close()
        {
            this.richTextBox.Clear();
        }

        public bool Connect()
        {
            // Without a successful Setup there is no note to show, so Connect reports failure.
            if (this.configuration == null)
            {
                return false;
            }
            try
            {
                this.richTextBox.Rtf = this.configuration.Rtf;
            }
            catch (System.ArgumentException)
            {
                // The Rtf setter throws ArgumentException for content that is not valid RTF; the
                // raw string is then shown as plain text instead.
                this.richTextBox.Text = this.configuration.Rtf;
            }
            return true;
        }

        public bool Setup(string parameters)
        {
            this.configuration = TextConfiguration.FromXml(parameters);
            return this.configuration != null;
        }
    }
}
