/*
 * Draws a label as a link line. Mouse enter switches the text colour to ColorHover and mouse leave
 * switches it back to ColorNormal. Painting puts the image at the left padding, centred
 * vertically, with the text after it. Both colours start as the fore colour at construction, so
 * hovering shows no change until ColorHover is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// A clickable line of the action panels: the image on the left, the text after it, drawn in
    /// ColorHover while the mouse is over it and in ColorNormal otherwise.
    /// </summary>
    public class ActionLinkLabel : Label
    {
        private const int ImageSpacing = 4;

        public ActionLinkLabel()
        {
            // With AutoSize off and Dock set to Fill, the parent layout decides the size; TabStop
            // off keeps the label out of the tab order.
            this.AutoSize = false;
            this.Cursor = Cursors.Hand;
            this.Dock = DockStyle.Fill;
            this.TabStop = false;
            this.ColorHover = this.ForeColor;
            this.ColorNormal = this.ForeColor;
        }

        public Color ColorHover { get; set; }

        public Color ColorNormal { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ForeColor = this.ColorHover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ForeColor = this.ColorNormal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting is not called, so the image and text are drawn only here, and
            // TextAlign and ImageAlign have no effect on the result.
            var textLeft = this.Padding.Left;
            if (this.Image != null)
            {
                // Centres the image vertically: a label 24 high with a 16-high image gives a top
                // of 4. A taller image gives a negative top, which is clamped to 0.
                var imageTop = (this.Height - this.Image.Height) / 2;
                e.Graphics.DrawImage(this.Image, textLeft, Math.Max(imageTop, 0), this.Image.Width, this.Image.Height);
                textLeft += this.Image.Width + ImageSpacing;
            }

            // The text starts 4 pixels past the image. Its width is clamped at 0 when the padding
            // and image are wider than the label, and text that is too long ends in an ellipsis.
            var textBounds = new Rectangle(textLeft, 0, Math.Max(this.Width - textLeft, 0), this.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, textBounds, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
