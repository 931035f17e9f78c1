/*
 * A tab for a tool strip that stands for one embedded container form and its group: the button
 * face activates the form, and the split drop-down part is painted as a close cross and closes the
 * group when opened. Colours and border settings are read from the owning GroupTabStrip, with its
 * static defaults when there is no such owner; active or inactive values are chosen by whether
 * this button is the owner's SelectedTab. Pressing and moving the mouse by 4 pixels starts a drag
 * that reorders tabs when dropped on another button. Handlers on the bound form select this tab
 * when the form is activated, and on handle destruction either rebind the tab to another form of
 * the same group or remove it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class GroupTabStripButton : ToolStripSplitButton
    {

        /// <summary>
        /// The bound form; set only through SetMdiChild and cleared when the tab is removed after
        /// the form's handle is destroyed.
        /// </summary>
        private FrmEmbeddedContainer child;
        private bool dragging;
        /// <summary>
        /// Group name copied from the bound form, used to find another form to rebind to when the
        /// current one goes away.
        /// </summary>
        private string groupTab;
        private bool mouseDown;
        /// <summary>
        /// Despite the names, this and the next field hold the press location from OnMouseDown, the
        /// origin that OnMouseMove measures against.
        /// </summary>
        private int mouseMoveDeltaX;
        private int mouseMoveDeltaY;
        private System.ComponentModel.IContainer components;

        public GroupTabStripButton(FrmEmbeddedContainer mdiChild)
        {
            if (mdiChild == null)
            {
                throw new ArgumentNullException("mdiChild");
            }
            // Runs before SetMdiChild so that the components container exists before any event
            // wiring.
            this.InitializeComponent();
            this.SetMdiChild(mdiChild);
        }

        public static string DefaultText
        {
            // Returned by Text whenever the underlying text is null or empty.
            get { return "All"; }
        }

        [Browsable(false)]
        public Color ActiveBorderColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.ActiveBorderColor;
                }
                return GroupTabStrip.DefaultActiveBorderColor;
            }
        }

        [Browsable(false)]
        public Color ActiveCloseBoxColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.ActiveCloseBoxColor;
                }
                return GroupTabStrip.DefaultActiveCloseBoxColor;
            }
        }

        [Browsable(false)]
        public Color ActiveForeColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.ActiveForeColor;
                }
                return GroupTabStrip.DefaultActiveForeColor;
            }
        }

        [Browsable(false)]
        public Color BorderColor
        {
            get
            {
                if (this.IsSelectedTab)
                {
                    return this.ActiveBorderColor;
                }
                return this.InactiveBorderColor;
            }
        }

        [Browsable(false)]
        public Color CloseBoxColor
        {
            get
            {
                if (this.IsSelectedTab)
                {
                    return this.ActiveCloseBoxColor;
                }
                return this.InactiveCloseBoxColor;
            }
        }

        [Browsable(false)]
        public bool DrawBorder
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.DrawBorder;
                }
                return GroupTabStrip.DefaultDrawBorder;
            }
        }

        [Browsable(false)]
        public override Color ForeColor
        {
            // Assignments are discarded, so the text colour always follows the owner's active or
            // inactive setting for the current selection state.
            get
            {
                if (this.IsSelectedTab)
                {
                    return this.ActiveForeColor;
                }
                return this.InactiveForeColor;
            }
            set { }
        }


        [Browsable(false)]
        public Color InactiveBorderColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.InactiveBorderColor;
                }
                return GroupTabStrip.DefaultInactiveBorderColor;
            }
        }

        [Browsable(false)]
        public Color InactiveCloseBoxColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.InactiveCloseBoxColor;
                }
                return GroupTabStrip.DefaultInactiveCloseBoxColor;
            }
        }

        [Browsable(false)]
        public Color InactiveForeColor
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                if (owner != null)
                {
                    return owner.InactiveForeColor;
                }
                return GroupTabStrip.DefaultInactiveForeColor;
            }
        }

        [Browsable(false)]
        public bool IsSelectedTab
        {
            get
            {
                GroupTabStrip owner = this.Owner as GroupTabStrip;
                // A button that is not on a GroupTabStrip is never treated as selected, so it
                // paints with the inactive colours.
                if ((owner == null) || (!this.Equals(owner.SelectedTab)))
                {
                    return false;
                }
                return true;
            }
        }

        public override string Text
        {
            get
            {
                if (string.IsNullOrEmpty(base.Text))
                {
                    return DefaultText;
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get
            {
                // Left 0, top 1, right 5 and bottom 2 pixels; the right gap separates adjacent
                // tabs.
                return new Padding(0, 1, 5, 2);
            }
        }

        public FrmEmbeddedContainer GetMdiChild()
        {
            return this.child;
        }

        public void SetMdiChild(FrmEmbeddedContainer f)
        {
            // Set even when f is null, so every constructed button can accept drops.
            this.AllowDrop = true;

            if (f == null)
            {
                return;
            }
            else
            {
                this.groupTab = f.GroupTab;
            }
            // Handlers are detached from the previous form first, so that form can no longer
            // select this tab or trigger the destroy logic once the tab is rebound.
            if (this.child != null)
            {
                this.child.Activated -= new EventHandler(this.FormActivated);
                this.child.HandleDestroyed -= new EventHandler(this.FormHandleDestroyed);
            }
            this.child = f;
            f.Activated += new EventHandler(this.FormActivated);
            f.HandleDestroyed += new EventHandler(this.FormHandleDestroyed);
        }

        protected virtual void DoDrawBorder(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.Default;
            using (Pen pen = new Pen(this.BorderColor, 2f))
            {
                pen.Brush = new LinearGradientBrush(new Point(0, 0), new Point(base.Width / 2 + 2, 2), this.BackColor, this.BorderColor);
                g.DrawLine(pen, 0, 1, (base.Width / 2) + 2, 1);
                pen.Brush = new LinearGradientBrush(new Point((base.Width / 2) - 2, 2), new Point(base.Width, 0), this.BorderColor, this.BackColor);
                g.DrawLine(pen, (base.Width / 2) - 2, 1, base.Width, 1);
            }
        }

        protected override void OnButtonClick(EventArgs e)
        {
            base.OnButtonClick(e);
            this.Activate();
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            // Only another GroupTabStripButton is handled; other tool strip items pass OnDragOver
            // with a Move effect but are ignored here, as is a drop onto the dragged button
            // itself.
            GroupTabStripButton data = e.Data.GetData(typeof(ToolStripItem)) as GroupTabStripButton;
			GroupTabStripButton thisBt = this;

            if ((data == null) || object.ReferenceEquals(thisBt, data))
            {
                return;
            }

			GroupTabStrip thisGroupTab = thisBt.Parent as GroupTabStrip;

            if (thisGroupTab == null)
            {
                return;
            }
            int sourceIndex = thisGroupTab.Items.IndexOf(data);
            int currentIndex = thisGroupTab.Items.IndexOf(thisBt);
            // Indices are re-read after removal because removing the dragged item shifts later
            // items. Dragging from the right places it before this button: for [A,B,C] dropping C
            // on A gives [C,A,B]. Dragging from the left places it after: dropping A on C removes
            // A to give [B,C], C is at 1, so A is inserted at 2, giving [B,C,A].
            thisGroupTab.Items.Remove(data);
            if (sourceIndex > currentIndex)
            {
                currentIndex = thisGroupTab.Items.IndexOf(thisBt);
                thisGroupTab.Items.Insert(currentIndex , data);
            }
            else
            {
                thisGroupTab.Items.Remove(data);
                currentIndex = thisGroupTab.Items.IndexOf(thisBt);
                thisGroupTab.Items.Insert(currentIndex + 1, data);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (e.Data.GetDataPresent(typeof(ToolStripItem)))
            {
                // Move is accepted for any ToolStripItem payload; the narrower type check happens
                // in OnDragDrop.
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDropDownShow(EventArgs e)
        {
            base.OnDropDownShow(e);
            // The drop-down part acts as a close box, so the drop-down is hidden at once and
            // opening it closes the group instead.
            this.HideDropDown();
            Form childForm = this.GetMdiChild();
            if (childForm != null)
            {
                EmbeddedViewManager.CloseGroupTab(childForm as FrmEmbeddedContainer);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.mouseDown = true;
            // Each press resets dragging, so a new drag can start even if the previous mouse-up
            // was missed.
            this.dragging = false;
            this.mouseMoveDeltaX = e.Location.X;
            this.mouseMoveDeltaY = e.Location.Y;
            // Right click activates the form; middle click activates it and then closes its group.
            if (e.Button == MouseButtons.Right)
            {
                this.Activate();
            }
            else if (e.Button == MouseButtons.Middle)
            {
                this.Activate();
                EmbeddedViewManager.CloseGroupTab(this.child);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.mouseDown && !this.dragging)
            {

                Point mouseMove = e.Location;
                // A drag starts once either axis moves at least 4 pixels from the press point; a
                // press at (10,5) and a move to (13,9) gives 3 and 4, so the drag begins.
                if ((Math.Abs((int)(mouseMove.X - this.mouseMoveDeltaX)) >= 4) || (Math.Abs((int)(e.Location.Y - this.mouseMoveDeltaY)) >= 4))
                {
                    base.DoDragDrop(this, DragDropEffects.Move);
                    // Setting this after DoDragDrop stops further moves from starting a second
                    // drag until the next press resets it.
                    this.dragging = true;
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.mouseDown = false;
            this.dragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            Rectangle dropDownButtonBounds = this.DropDownButtonBounds;
            // The close box sits 2 pixels inside the drop-down area horizontally, and its top and
            // both sides equal the drop-down width minus 4; with X 50 and Width 12 it is the
            // square (52, 8, 8, 8), crossed corner to corner.
            int num = dropDownButtonBounds.X + 2;
            int num3 = dropDownButtonBounds.Width - 4;
            Rectangle closeBoxBounds = new Rectangle(num, num3, num3, num3);
            using (Brush brush = new SolidBrush(this.BackColor))
            {
                // Painting the drop-down area with the back colour hides the arrow the base class
                // drew, leaving room for the cross.
                graphics.FillRectangle(brush, dropDownButtonBounds);
            }

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The cross is drawn when there is no bound form or the bound form reports that it can
            // be closed.
            if ((this.child == null) || this.child.CanClose)
            {
                using (Pen pen = new Pen(this.CloseBoxColor, 2f))
                {
                    graphics.DrawLine(pen, closeBoxBounds.Left, closeBoxBounds.Top, closeBoxBounds.Left + closeBoxBounds.Width,
                        closeBoxBounds.Top + closeBoxBounds.Height);
                    graphics.DrawLine(pen, closeBoxBounds.Left, closeBoxBounds.Top + closeBoxBounds.Height,
                        closeBoxBounds.Left + closeBoxBounds.Width, closeBoxBounds.Top);
                }
            }

            if (this.DrawBorder)
            {
                this.DoDrawBorder(graphics);
            }
        }

        private void Activate()
        {
            Form childForm = this.GetMdiChild();
            if (childForm != null)
            {
                // Activation is handed to the main form; the tab's selection is changed separately
                // by FormActivated when the form raises Activated.
                UIManager.FrmMain.ActivateMdiChild(childForm);
            }
        }

        private void FormActivated(object sender, EventArgs e)
        {
            GroupTabStrip owner = this.Owner as GroupTabStrip;
            if (owner != null)
            {
                // Keeps the strip's selection in step with whichever bound form becomes active.
                owner.SelectedTab = this;
            }
        }

        private void FormHandleDestroyed(object sender, EventArgs e)
        {            
            // Handlers are detached from the destroyed form so it keeps no reference back to this
            // tab.
            FrmEmbeddedContainer mdiForm = sender as FrmEmbeddedContainer;
            if (mdiForm != null)
            {
                mdiForm.Activated -= new EventHandler(this.FormActivated);
                mdiForm.HandleDestroyed -= new EventHandler(this.FormHandleDestroyed);
            }
            if (this.groupTab != null)
            {
                // When the group has other forms, the tab rebinds to the first one returned and
                // stays on the strip; a tab without a group name is always removed.
                RemoteDesktopManager.Managers.IFormConnectionContainer[] vms = EmbeddedViewManager.GetGroupTabForms(this.groupTab, mdiForm);
                if (vms.Length > 0)
                {
                    this.SetMdiChild(vms[0] as FrmEmbeddedContainer);
                    return;
                }
            }

			// With no form left to show, the tab takes itself off its owner's strip and drops its
			// form reference.
			this.Owner.Items.Remove(this);
			this.child = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
