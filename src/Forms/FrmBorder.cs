using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the dialogs and windows: a FrmBase that, when shown without a system border, draws
    /// its own thin border around the client area.
    /// </summary>
    public class FrmBorder : FrmBase
    {
        #region Fields

        private readonly Color borderColor = Color.FromArgb(130, 135, 144);

        #endregion Fields

        #region Constructors

        public FrmBorder()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #endregion Constructors

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (FormBorderStyle != FormBorderStyle.None)
            {
                return;
            }

            using (Pen pen = new Pen(this.borderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        #endregion Methods
    }
}
