/*
 * Draws an etched line across the control's vertical middle. The control never takes focus or a
 * tab stop.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.AddOn.Controls
{
    /// <summary>
    /// Etched horizontal line that separates the parts of a dialog.
    /// </summary>
    public class Separator : Control
    {
        public Separator()
        {
            // ResizeRedraw repaints the whole control on every resize, so the line follows the new
            // middle instead of leaving the old one drawn.
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // For a height of 10, y is 4, so the two-pixel etch covers rows 4 and 5.
            int y = (Height / 2) - 1;
            ControlPaint.DrawBorder3D(e.Graphics, 0, y, Width, 2, Border3DStyle.Etched, Border3DSide.Top);
        }
    }
}
