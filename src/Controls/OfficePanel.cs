/*
 * Panel with a gray border. When Text is non-empty it paints a bold header bar across the top and
 * moves its display rectangle down by the header height, so docked and anchored children start
 * below the header. Changing Text lays out the children again and repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Content panel with a thin border; when Text is set it is drawn as a header on top and the
    /// client area starts below it.
    /// </summary>
    public class OfficePanel : Panel
    {
        #region Constants

        /// <summary>
        /// Pixels reserved for the header, used by both DisplayRectangle and OnPaint so layout and
        /// drawing agree.
        /// </summary>
        private const int HeaderHeight = 22;

        #endregion Constants

        #region Fields

        private readonly Color borderColor = Color.FromArgb(198, 198, 198);

        #endregion Fields

        #region Constructors

        public OfficePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        #endregion Constructors

        #region Properties

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // PerformLayout is needed because DisplayRectangle depends on whether Text is
                // empty; without it, children would stay where they were until the next layout.
                PerformLayout();
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                if (string.IsNullOrEmpty(Text))
                {
                    return rect;
                }

                // For example, a 200x150 base rectangle at 0,0 becomes 0,22 with size 200x128 once
                // Text is set.
                return new Rectangle(rect.X, rect.Y + HeaderHeight, rect.Width, rect.Height - HeaderHeight);
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle header = new Rectangle(rect.X, rect.Y, rect.Width, HeaderHeight);
                using (SolidBrush brush = new SolidBrush(SystemColors.Control))
                {
                    e.Graphics.FillRectangle(brush, header);
                }

                // The title is inset six pixels on each side and cut with an ellipsis when it does
                // not fit.
                TextRenderer.DrawText(e.Graphics, Text, new Font(Font, FontStyle.Bold), new Rectangle(header.X + 6, header.Y, header.Width - 12, header.Height), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

                using (Pen pen = new Pen(this.borderColor))
                {
                    e.Graphics.DrawLine(pen, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
                }
            }

            // The border is drawn last so it lies over the header's edges.
            using (Pen pen = new Pen(this.borderColor))
            {
                e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        #endregion Methods
    }
}
