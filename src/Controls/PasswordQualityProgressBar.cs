/*
 * Shows a password quality value as a bar painted by the estimator, framed by a border. With a
 * TextBox attached, every text change re-estimates the typed password and repaints. SetValue can
 * also set the value directly, and -1 shows only the empty border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Bar showing the estimated quality of a password. Bound to a text box, it follows what is
    /// typed in it; SetValue shows a given estimate (-1 clears the bar).
    /// </summary>
    public class PasswordQualityProgressBar : Control
    {
        #region Fields

        private TextBox textBox;
        /// <summary>
        /// A value below zero means no value, so only the border is painted; the bar starts empty.
        /// </summary>
        private int value = -1;

        #endregion Fields

        #region Constructors

        public PasswordQualityProgressBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            TabStop = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// When true, the bar's width is scaled by the value, capped at 100; when false, the whole
        /// control area is passed to the painter.
        /// </summary>
        [DefaultValue(true)]
        public bool PercentFill { get; set; } = true;

        [DefaultValue(null)]
        public TextBox TextBox
        {
            get { return this.textBox; }
            set
            {
                // The handler moves from the old box to the new one, so only one box drives the
                // bar. Setting null keeps the last value.
                if (this.textBox != null)
                {
                    this.textBox.TextChanged -= TextBoxTextChanged;
                }

                this.textBox = value;

                if (this.textBox != null)
                {
                    this.textBox.TextChanged += TextBoxTextChanged;
                    // Estimates at once so the bar matches any text already in the box.
                    UpdateFromTextBox();
                }
            }
        }

        #endregion Properties

        #region Methods

        public void SetValue(int quality)
        {
            this.value = quality;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.textBox != null)
            {
                // Detaches so the text box holds no handler on this disposed control.
                this.textBox.TextChanged -= TextBoxTextChanged;
            }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = ClientRectangle;
            if (this.value < 0)
            {
                ControlPaint.DrawBorder(e.Graphics, rect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                return;
            }

            if (PercentFill)
            {
                // For example, a width of 200 and a value of 45 give a 90-pixel bar. Values above
                // 100 fill the whole width, and 0 still draws one pixel because of Math.Max.
                int width = (int)(rect.Width * Math.Min(100, this.value) / 100.0);
                PasswordQualityEstimator.PaintPasswordQuality(e.Graphics, Font, this.value, new Rectangle(rect.X, rect.Y, Math.Max(width, 1), rect.Height), RightToLeft);
            }
            else
            {
                PasswordQualityEstimator.PaintPasswordQuality(e.Graphics, Font, this.value, rect, RightToLeft);
            }

            ControlPaint.DrawBorder(e.Graphics, rect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            UpdateFromTextBox();
        }

        private void UpdateFromTextBox()
        {
            string password = this.textBox.Text;
            // An empty box clears the bar instead of being estimated.
            SetValue(string.IsNullOrEmpty(password) ? -1 : PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(password));
        }

        #endregion Methods
    }
}
