/*
 * Draws a one-pixel grey frame around a panel and can leave off the bottom edge; resize redraw and
 * double buffering make the frame repaint cleanly whenever the size changes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Daldevel.RemoteDesktopManager.Controls
{
    public class PanelBorder : Panel
    {
        private readonly Pen pen = new Pen(Color.FromArgb(130, 135, 144));

        public PanelBorder()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool HideBottomLine
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (HideBottomLine)
            {                
                // Height + 2 puts the bottom edge below the client area, so it is clipped away;
                // with Height 100 the edge lands at y 102, past the last visible row 99.
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height + 2));
            }
            else
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
            }   
        }
    }
}
