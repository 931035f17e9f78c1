using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Rich text box that detects links and raises LinkClicked for them.
    /// </summary>
    public class EnhancedRichTextBox : RichTextBox
    {
        public EnhancedRichTextBox()
        {
            DetectUrls = true;
        }
    }
}
