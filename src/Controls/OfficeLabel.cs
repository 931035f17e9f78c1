/*
 * Label that draws its text as usual and then a one-pixel gray border around its edge; four pixels
 * of padding keep the text off the border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Information label drawn on a light background with a thin border.
    /// </summary>
    public class OfficeLabel : Label
    {
        #region Fields

        private readonly Color borderColor = Color.FromArgb(198, 198, 198);

        #endregion Fields

        #region Constructors

        public OfficeLabel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(4);
        }

        #endregion Constructors

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen pen = new Pen(this.borderColor))
            {
                // Width and Height minus one keep the right and bottom lines inside the control.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        #endregion Methods
    }
}
