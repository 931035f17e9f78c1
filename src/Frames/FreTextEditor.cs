/*
 * Wraps a RichTextBox that is read only by default, exposes its content as RTF, and lets
 * ShowEditor make it editable.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Rich text editor of text entries; read only unless ShowEditor.
    /// </summary>
    public class FreTextEditor : FreBase
    {
        private RichTextBox rtbText;

        [DefaultValue("")]
        public string Rtf
        {
            // An empty box returns "" instead of the RTF the control produces for an empty
            // document, which matches the declared default.
            get { return this.rtbText.TextLength == 0 ? string.Empty : this.rtbText.Rtf; }
            set
            {
                // A null or empty value clears the box instead of being assigned as RTF.
                if (string.IsNullOrEmpty(value))
                {
                    this.rtbText.Clear();
                }
                else
                {
                    this.rtbText.Rtf = value;
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowEditor
        {
            get { return !this.rtbText.ReadOnly; }
            set { this.rtbText.ReadOnly = !value; }
        }

        protected override void DoInitializeComponent()
        {
            this.rtbText = new RichTextBox();
            this.rtbText.Dock = DockStyle.Fill;
            this.rtbText.Name = "rtbText";
            this.rtbText.ReadOnly = true;
            Controls.Add(this.rtbText);
        }
    }
}
