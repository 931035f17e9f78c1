/*
 * Control that paints a horizontal bar LineWidth pixels thick, centered vertically, with a
 * left-to-right gradient from StartColor to EndColor. Each property setter repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Horizontal line drawn across the control with a gradient from StartColor to EndColor.
    /// </summary>
    public class SeparatorLine : Control
    {
        #region Fields

        private Color endColor = SystemColors.Control;
        /// <summary>
        /// Thickness in pixels; zero or a negative value draws nothing.
        /// </summary>
        private int lineWidth = 1;
        private Color startColor = SystemColors.ControlDark;

        #endregion Fields

        #region Constructors

        public SeparatorLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
        }

        #endregion Constructors

        #region Properties

        public Color EndColor
        {
            get { return this.endColor; }
            set
            {
                this.endColor = value;
                Invalidate();
            }
        }

        [DefaultValue(1)]
        public int LineWidth
        {
            get { return this.lineWidth; }
            set
            {
                this.lineWidth = value;
                Invalidate();
            }
        }

        public Color StartColor
        {
            get { return this.startColor; }
            set
            {
                this.startColor = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Nothing is painted for a zero width or a non-positive line width.
            if (Width <= 0 || this.lineWidth <= 0)
            {
                return;
            }

            // Centering example: Height 10 and LineWidth 2 give y = 4, so the bar covers rows 4
            // and 5.
            Rectangle rect = new Rectangle(0, (Height - this.lineWidth) / 2, Width, this.lineWidth);
            // The gradient spans the whole control rather than only the bar, so the colors fall at
            // the same horizontal positions whatever the thickness.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), this.startColor, this.endColor, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        #endregion Methods
    }
}
