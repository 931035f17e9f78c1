/*
 * Keeps one tab button per group of the MDI windows of the form that hosts the strip. Once
 * parented, the strip hooks that form's MdiChildActivate. On each activation it reuses the button
 * whose text matches the active window's group, or adds a new one, and then stores that button as
 * selected. The colors are only stored here; nothing in this class draws with them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Strip of the tab groups of the main window: one tab per group of the opened entries,
    /// added when a window of a new group becomes active. The tabs draw themselves with the
    /// colors set here.
    /// </summary>
    public class GroupTabStrip : ToolStripEx
    {
        #region Fields

        /// <summary>
        /// Shared defaults, also read by MdiTabStrip's constructor.
        /// </summary>
        public static readonly Color DefaultActiveBorderColor = Color.Navy;
        public static readonly Color DefaultActiveCloseBoxColor = Color.FromArgb(0, 0, 192);
        public static readonly Color DefaultActiveForeColor = SystemColors.ControlText;
        public static readonly bool DefaultDrawBorder = true;
        public static readonly Color DefaultInactiveBorderColor = Color.Transparent;
        public static readonly Color DefaultInactiveCloseBoxColor = SystemColors.GrayText;
        public static readonly Color DefaultInactiveForeColor = SystemColors.GrayText;

        /// <summary>
        /// Form whose MdiChildActivate is currently hooked; it is kept so the handler can be
        /// detached when the strip moves.
        /// </summary>
        private Form mdiParent;
        private ToolStripItem selectedTab;

        #endregion Fields

        #region Constructors

        public GroupTabStrip()
        {
            ActiveBorderColor = DefaultActiveBorderColor;
            ActiveCloseBoxColor = DefaultActiveCloseBoxColor;
            ActiveForeColor = DefaultActiveForeColor;
            DrawBorder = DefaultDrawBorder;
            InactiveBorderColor = DefaultInactiveBorderColor;
            InactiveCloseBoxColor = DefaultInactiveCloseBoxColor;
            InactiveForeColor = DefaultInactiveForeColor;
        }

        #endregion Constructors

        #region Properties

        public Color ActiveBorderColor { get; set; }

        public Color ActiveCloseBoxColor { get; set; }

        public Color ActiveForeColor { get; set; }

        public bool DrawBorder { get; set; }

        public Color InactiveBorderColor { get; set; }

        public Color InactiveCloseBoxColor { get; set; }

        public Color InactiveForeColor { get; set; }

        /// <summary>
        /// Only stores the tab and repaints; no button's Checked state is changed.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public ToolStripItem SelectedTab
        {
            get { return this.selectedTab; }
            set
            {
                this.selectedTab = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // FindForm walks up the parents, so the strip binds to the containing form even
            // through nested containers. The early return avoids subscribing twice to the same
            // form.
            Form form = FindForm();
            if (form == this.mdiParent)
            {
                return;
            }

            // Detaching from the old form first keeps a single handler per strip.
            if (this.mdiParent != null)
            {
                this.mdiParent.MdiChildActivate -= MdiParentMdiChildActivate;
            }

            this.mdiParent = form;
            if (this.mdiParent != null)
            {
                this.mdiParent.MdiChildActivate += MdiParentMdiChildActivate;
            }
        }

        private void MdiParentMdiChildActivate(object sender, EventArgs e)
        {
            // Activations of other kinds of MDI child leave the tabs unchanged.
            FrmEmbeddedContainer child = this.mdiParent.ActiveMdiChild as FrmEmbeddedContainer;
            if (child == null)
            {
                return;
            }

            // A null group is treated as the empty group.
            string group = child.GroupTab ?? string.Empty;
            foreach (ToolStripItem item in Items)
            {
                GroupTabStripButton button = item as GroupTabStripButton;
                // A button still showing DefaultText counts as the empty group, so an ungrouped
                // window reuses it. Matching ignores case, so group "Servers" matches a tab
                // "servers".
                if (button != null && string.Equals(button.Text == GroupTabStripButton.DefaultText ? string.Empty : button.Text, group, StringComparison.CurrentCultureIgnoreCase))
                {
                    button.SetMdiChild(child);
                    SelectedTab = button;
                    return;
                }
            }

            // When nothing matches, a new button named after the group, possibly empty, is added
            // and selected.
            GroupTabStripButton newButton = new GroupTabStripButton(child);
            newButton.Text = group;
            Items.Add(newButton);
            SelectedTab = newButton;
        }

        #endregion Methods
    }
}
