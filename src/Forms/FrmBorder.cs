using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the dialogs and windows: a FrmBase that, when shown without a system border, draws
    /// its own thin border around the client area. Ctrl+Enter presses AcceptButtonOverride (for
    /// dialogs whose fields take Enter), and Escape closes the dialog when CanCloseOnEscape.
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

        #region Properties

        protected virtual Button AcceptButtonOverride
        {
            get { return null; }
        }

        protected virtual bool CanCloseOnEscape
        {
            get { return CloseOnEscape; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Marks the button of the chosen category (shown in bold).
        /// </summary>
        protected static void SelectCategoryTypeButton(Button button)
        {
            if (button != null)
            {
                button.Font = new Font(button.Font, FontStyle.Bold);
            }
        }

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

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Enter))
            {
                Button button = AcceptButtonOverride;
                if (button != null && button.Enabled && button.Visible)
                {
                    button.PerformClick();
                    return true;
                }
            }

            if (keyData == Keys.Escape && CanCloseOnEscape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion Methods
    }
}
