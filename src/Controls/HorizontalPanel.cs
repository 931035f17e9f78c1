using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Panel docked at the top or bottom of a dialog (usually holding its buttons). It draws a
    /// separating line on the side facing the content, or a header gradient when PaintAsHeader is set.
    /// </summary>
    public class HorizontalPanel : Panel
    {
        #region Fields

        private readonly Color lineColor = Color.FromArgb(223, 223, 223);
        private Color? backColorOverride;
        private bool paintAsHeader;

        #endregion Fields

        #region Constructors

        public HorizontalPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// With the modern style the panels draw flat (no header gradient); set from the options.
        /// </summary>
        public static bool UseModernStyle { get; set; }

        [DefaultValue(false)]
        public bool PaintAsHeader
        {
            get { return this.paintAsHeader; }
            set
            {
                this.paintAsHeader = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Paints the panel with this color whatever its BackColor (the theme's status bar color).
        /// </summary>
        public void SetBackColorOverride(Color color)
        {
            this.backColorOverride = color;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            if (this.backColorOverride.HasValue)
            {
                using (SolidBrush brush = new SolidBrush(this.backColorOverride.Value))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }

            if (this.paintAsHeader && !UseModernStyle)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, SystemColors.Window, SystemColors.Control, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }

                using (Pen pen = new Pen(this.lineColor))
                {
                    e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
                }

                return;
            }

            using (Pen pen = new Pen(this.lineColor))
            {
                int y = Dock == DockStyle.Top ? rect.Bottom - 1 : rect.Top;
                e.Graphics.DrawLine(pen, rect.Left, y, rect.Right, y);
            }
        }

        #endregion Methods
    }
}
