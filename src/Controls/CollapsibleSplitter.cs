/*
 * Adds a click-to-collapse grip to a Windows Forms splitter. A left click inside the grip, which
 * is centred and at most 80 pixels long, calls ToggleState. ToggleState raises TogglingSplitter so
 * a handler can cancel, and otherwise flips the Visible flag of ControlToHide and repaints. The
 * collapsed state is read from that control's visibility rather than stored, and while collapsed
 * the SplitterMoving handling is skipped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Splitter with a grip in its middle: a click on the grip hides or shows ControlToHide.
    /// TogglingSplitter is raised first and can cancel the toggle.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        #region Constants

        /// <summary>
        /// Longest grip in pixels along the splitter; a shorter splitter gets a grip as long as its
        /// whole side.
        /// </summary>
        private const int GripLength = 80;

        #endregion Constants

        #region Fields

        /// <summary>
        /// May be null, in which case ToggleState changes nothing and IsCollapsed stays false.
        /// </summary>
        private Control controlToHide;

        #endregion Fields

        #region Constructors

        public CollapsibleSplitter()
        {
            // ResizeRedraw repaints the whole control on resize so the centred grip moves with it;
            // double buffering keeps the dot painting from flickering.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            AnimationDelay = 20;
            AnimationStep = 20;
            BorderStyle3D = Border3DStyle.Flat;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised by ToggleState before any change, even when ControlToHide is null; setting Cancel
        /// keeps the current state.
        /// </summary>
        public event CancelEventHandler TogglingSplitter;

        #endregion Events

        #region Properties

        /// <summary>
        /// Each DefaultValue in this region matches the value the property has right after
        /// construction, set either in the constructor or by the type's default.
        /// </summary>
        [DefaultValue(20)]
        public int AnimationDelay { get; set; }

        [DefaultValue(20)]
        public int AnimationStep { get; set; }

        [DefaultValue(Border3DStyle.Flat)]
        public Border3DStyle BorderStyle3D { get; set; }

        [DefaultValue(null)]
        public Control ControlToHide
        {
            get { return this.controlToHide; }
            set
            {
                this.controlToHide = value;
                // Repaints so the grip is redrawn for the new target.
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool ExpandParentForm { get; set; }

        [Browsable(false)]
        public bool IsCollapsed
        {
            // Derived rather than stored: a null target counts as expanded, and a control hidden
            // by any other means also reads as collapsed.
            get { return this.controlToHide != null && !this.controlToHide.Visible; }
        }

        [DefaultValue(false)]
        public bool UseAnimations { get; set; }

        [DefaultValue(CollapsibleSplitterVisualStyles.XP)]
        public CollapsibleSplitterVisualStyles VisualStyle { get; set; }

        private bool IsVertical
        {
            // Left or right docking means a vertical bar between side-by-side panels; any other
            // Dock value, including None or Fill, is treated as horizontal.
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        #endregion Properties

        #region Methods

        public void ToggleState()
        {
            CancelEventArgs args = new CancelEventArgs();
            // Handlers run before the cancel and null checks, so they see every toggle attempt.
            TogglingSplitter?.Invoke(this, args);
            if (args.Cancel || this.controlToHide == null)
            {
                return;
            }

            // Only Visible changes here; the splitter does not touch the control's size.
            this.controlToHide.Visible = !this.controlToHide.Visible;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only left clicks inside the grip toggle; clicks elsewhere on the bar get just the
            // base handling.
            if (e.Button == MouseButtons.Left && GetGripRectangle().Contains(e.Location))
            {
                ToggleState();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Shows the hand cursor over the grip and the resize cursor for the bar's orientation
            // elsewhere.
            Cursor = GetGripRectangle().Contains(e.Location) ? Cursors.Hand : (IsVertical ? Cursors.VSplit : Cursors.HSplit);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draws the border over the full client area before the grip dots.
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, BorderStyle3D);

            Rectangle grip = GetGripRectangle();
            using (SolidBrush brush = new SolidBrush(SystemColors.ControlDark))
            {
                if (IsVertical)
                {
                    // Draws 2-by-2 dots every 3 pixels, centred across the bar, leaving 4 pixels
                    // clear at each end of the grip. For example, an 80-pixel grip from top 0 gets
                    // dots at y = 4, 7 and so on up to 73, which is 24 dots.
                    for (int y = grip.Top + 4; y < grip.Bottom - 4; y += 3)
                    {
                        e.Graphics.FillRectangle(brush, grip.Left + (grip.Width / 2) - 1, y, 2, 2);
                    }
                }
                else
                {
                    // Same dot pattern laid along the width for a horizontal bar.
                    for (int x = grip.Left + 4; x < grip.Right - 4; x += 3)
                    {
                        e.Graphics.FillRectangle(brush, x, grip.Top + (grip.Height / 2) - 1, 2, 2);
                    }
                }
            }
        }

        protected override void OnSplitterMoving(SplitterEventArgs sevent)
        {
            // While collapsed the base handler is skipped, so SplitterMoving subscribers are not
            // notified.
            if (IsCollapsed)
            {
                return;
            }

            base.OnSplitterMoving(sevent);
        }

        private Rectangle GetGripRectangle()
        {
            Rectangle rect = ClientRectangle;
            if (IsVertical)
            {
                // The grip spans the full thickness and is GripLength long, or the whole height if
                // shorter, centred along the bar. For example, a vertical splitter 300 pixels tall
                // gets a grip from y 110 to 190.
                int length = Math.Min(GripLength, rect.Height);
                return new Rectangle(rect.X, rect.Y + ((rect.Height - length) / 2), rect.Width, length);
            }

            int width = Math.Min(GripLength, rect.Width);
            // Same centring along the width for a horizontal splitter.
            return new Rectangle(rect.X + ((rect.Width - width) / 2), rect.Y, width, rect.Height);
        }

        #endregion Methods
    }
}
