/*
 * Label that works as a flat button. It tracks hover and selected state, ignores clicks unless it
 * is clickable, and paints a vertical gradient box with a border behind its text. The setters and
 * mouse handlers only update flags and invalidate; all drawing happens in OnPaintBackground.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Label used as a flat button: a gradient is drawn behind it while it is selected or, when
    /// clickable, while the mouse is over it.
    /// </summary>
    public class GradientLabel : Label
    {
        #region Fields

        /// <summary>
        /// When false, clicks are swallowed and hovering draws nothing.
        /// </summary>
        private bool isClickable;
        private bool isHot;
        private bool isSelected;

        #endregion Fields

        #region Constructors

        public GradientLabel()
        {
            // SupportsTransparentBackColor lets the parent show through when BackColor is
            // transparent; ResizeRedraw repaints the whole box when the size changes.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(false)]
        public bool IsClickable
        {
            get { return this.isClickable; }
            set
            {
                this.isClickable = value;
                Cursor = value ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnClick(EventArgs e)
        {
            // Click is raised only for clickable labels, since base.OnClick is what fires it.
            if (!this.isClickable)
            {
                return;
            }

            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isHot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isHot = false;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            // Selected takes precedence: a selected label is drawn even when disabled or not
            // clickable, while a hovered one is drawn only when it is clickable and enabled.
            if (Width <= 0 || Height <= 0 || !(this.isSelected || (this.isClickable && this.isHot && Enabled)))
            {
                return;
            }

            // The box is one pixel smaller so the border's right and bottom edges stay inside the
            // control; a 100x20 label gets a border from 0,0 to 99,19.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            // Hover uses a lighter pair whose bottom color equals the selected top color.
            Color start = this.isSelected ? Color.FromArgb(255, 225, 150) : Color.FromArgb(255, 245, 210);
            Color end = this.isSelected ? Color.FromArgb(255, 200, 90) : Color.FromArgb(255, 225, 150);
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, start, end, LinearGradientMode.Vertical))
            {
                pevent.Graphics.FillRectangle(brush, rect);
            }

            using (Pen pen = new Pen(Color.FromArgb(194, 169, 120)))
            {
                pevent.Graphics.DrawRectangle(pen, rect);
            }
        }

        #endregion Methods
    }
}
