/*
 * Paints a header band itself: a bold title, an indented word-wrapped subtitle below it, an
 * optional image at the right edge, and a one-pixel line along the bottom. Each property setter
 * stores the value and invalidates the control, so the next OnPaint draws the change. OnPaint
 * places the image first, because the image's left edge limits how wide the text can be.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Header band of a dialog or wizard page: a bold title, a subtitle below it and an image on
    /// the right, over a line that separates it from the page.
    /// </summary>
    public class FreWizardHeader : UserControl
    {
        #region Constants

        /// <summary>
        /// The image is drawn at most this size square, and smaller when the band is short.
        /// </summary>
        private const int ImageSize = 48;
        /// <summary>
        /// This gap is used between the text and the left edge, the image and the right edge, and
        /// the text and the image; the subtitle is indented by twice this.
        /// </summary>
        private const int TextMargin = 10;

        #endregion Constants

        #region Fields

        private readonly Color lineColor = Color.FromArgb(223, 223, 223);
        private Image image;
        private string subTitle;
        private string title;

        #endregion Fields

        #region Constructors

        public FreWizardHeader()
        {
            // ResizeRedraw repaints the whole band on resize, since the layout depends on the
            // width and height; the other flags give double-buffered painting done entirely in
            // OnPaint.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = SystemColors.ControlLightLight;
            Size = new Size(400, 61);
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(null)]
        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        [Localizable(true)]
        public string SubTitle
        {
            get { return this.subTitle; }
            set
            {
                this.subTitle = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        [Localizable(true)]
        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = ClientRectangle;
            int textRight = rect.Right - TextMargin;

            if (this.image != null)
            {
                // The image side is kept 4 pixels from the top and bottom; with the default height
                // of 61 it is min(48, 53) = 48 pixels.
                int size = System.Math.Min(ImageSize, rect.Height - 8);
                // When the band is 8 pixels high or less, the image is skipped and the text uses
                // the full width.
                if (size > 0)
                {
                    // With the default 400×61 size this gives an image at x 342, y 6 (integer
                    // (61−48)/2), so textRight becomes 332.
                    Rectangle imageRect = new Rectangle(rect.Right - TextMargin - size, rect.Top + ((rect.Height - size) / 2), size, size);
                    e.Graphics.DrawImage(this.image, imageRect);
                    textRight = imageRect.Left - TextMargin;
                }
            }

            int titleHeight = 0;
            if (!string.IsNullOrEmpty(this.title))
            {
                // The bold font is made from the control's font and disposed after drawing; its
                // height sets where the subtitle starts.
                using (Font titleFont = new Font(Font, FontStyle.Bold))
                {
                    Rectangle titleRect = new Rectangle(rect.Left + TextMargin, rect.Top + 8, textRight - rect.Left - TextMargin, titleFont.Height);
                    TextRenderer.DrawText(e.Graphics, this.title, titleFont, titleRect, ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                    titleHeight = titleFont.Height;
                }
            }

            if (!string.IsNullOrEmpty(this.subTitle))
            {
                // The subtitle starts 4 pixels below the title, or at y 12 when there is no title.
                int top = rect.Top + 8 + titleHeight + 4;
                // The subtitle box reaches 2 pixels above the bottom, so wrapped lines that don't
                // fit end in an ellipsis before the line.
                Rectangle subTitleRect = new Rectangle(rect.Left + (2 * TextMargin), top, textRight - rect.Left - (2 * TextMargin), rect.Bottom - top - 2);
                TextRenderer.DrawText(e.Graphics, this.subTitle, Font, subTitleRect, ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }

            using (Pen pen = new Pen(this.lineColor))
            {
                // The line is drawn on the last pixel row across the full width.
                e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            }
        }

        #endregion Methods
    }
}
