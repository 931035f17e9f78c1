/*
 * Paints a grey cue text over the text box while it is empty and unfocused. The cue is drawn after
 * the native control has handled WM_PAINT, directly onto the control through a new Graphics. Focus
 * changes and a new cue text invalidate the control so the cue appears or disappears at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Text box that shows a grey cue text while it is empty and not focused.
    /// </summary>
    public class EnhancedTextBox : TextBox
    {
        #region Constants

        private const int WM_PAINT = 0x000F;

        #endregion Constants

        #region Fields

        private string cueBannerText;

        #endregion Fields

        #region Properties

        [DefaultValue(null)]
        [Localizable(true)]
        public string CueBannerText
        {
            get { return this.cueBannerText; }
            set
            {
                this.cueBannerText = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the cue is removed when focus arrives; OnLostFocus below does the same
            // so the cue comes back when focus leaves.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Base handling runs first so the cue lands on top of what the native box painted. It
            // is drawn only while there is no text, no focus and a non-empty cue.
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && !string.IsNullOrEmpty(this.cueBannerText))
            {
                using (Graphics graphics = CreateGraphics())
                {
                    // Fills BackColor behind the text, fits it to the client area, and ends it
                    // with an ellipsis when it is too long.
                    TextRenderer.DrawText(graphics, this.cueBannerText, Font, ClientRectangle, SystemColors.GrayText, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        #endregion Methods
    }
}
