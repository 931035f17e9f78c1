/*
 * Keeps one tab button per embedded-container MDI window of the hosting form. A window gets its
 * tab on first activation, and that tab is checked as selected. Clicking a tab asks the main form
 * to activate the window, which returns here through MdiChildActivate. Closing the window removes
 * and disposes its tab. Each button's Tag holds its window, and FindTab, Filter and RefreshToolTip
 * all rely on that link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Strip of tabs for the windows of opened entries in the main window: one tab per window,
    /// added when it is first activated and removed when it closes. A click activates the window;
    /// Filter shows only the tabs of the selected tab group.
    /// </summary>
    public class MdiTabStrip : ToolStripEx
    {
        #region Fields

        /// <summary>
        /// Form whose MdiChildActivate is hooked, so it can be detached again on reparenting.
        /// </summary>
        private Form mdiParent;
        private ToolStripItem selectedTab;

        #endregion Fields

        #region Constructors

        public MdiTabStrip()
        {
            // Starts from GroupTabStrip's defaults so both strips share the same colors unless
            // changed.
            ActiveBorderColor = GroupTabStrip.DefaultActiveBorderColor;
            ActiveCloseBoxColor = GroupTabStrip.DefaultActiveCloseBoxColor;
            DrawBorder = GroupTabStrip.DefaultDrawBorder;
            InactiveBorderColor = GroupTabStrip.DefaultInactiveBorderColor;
        }

        #endregion Constructors

        #region Properties

        public Color ActiveBorderColor { get; set; }

        public Color ActiveCloseBoxColor { get; set; }

        public bool DrawBorder { get; set; }

        public Color InactiveBorderColor { get; set; }

        [Browsable(false)]
        [DefaultValue(null)]
        public ToolStripItem SelectedTab
        {
            get { return this.selectedTab; }
            set
            {
                // The old button is unchecked before the new one is checked, so at most one tab is
                // checked. Items that are not ToolStripButtons are stored without any checked
                // state.
                if (this.selectedTab is ToolStripButton)
                {
                    ((ToolStripButton)this.selectedTab).Checked = false;
                }

                this.selectedTab = value;
                if (this.selectedTab is ToolStripButton)
                {
                    ((ToolStripButton)this.selectedTab).Checked = true;
                }

                Invalidate();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows only the tabs of the windows in the selected tab group (all when none is selected).
        /// </summary>
        public void Filter()
        {
            // With no selected group every tab is shown. Items whose Tag is not a container stay
            // visible, and the group comparison ignores case.
            string group = UIManager.SelectedTabGroup;
            foreach (ToolStripItem item in Items)
            {
                FrmEmbeddedContainer child = item.Tag as FrmEmbeddedContainer;
                item.Visible = string.IsNullOrEmpty(group) || child == null || string.Equals(child.GroupTab, group, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Copies each window's current Title and ToolTipText onto its tab; in the shown code these
        /// are otherwise set only when the tab is created.
        /// </summary>
        public void RefreshToolTip()
        {
            foreach (ToolStripItem item in Items)
            {
                FrmEmbeddedContainer child = item.Tag as FrmEmbeddedContainer;
                if (child != null)
                {
                    item.Text = child.Title;
                    item.ToolTipText = child.ToolTipText;
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            Form form = FindForm();
            if (form == this.mdiParent)
            {
                return;
            }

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

        /// <summary>
        /// Linear search comparing Tag by reference; returns null when the window has no tab.
        /// </summary>
        private ToolStripItem FindTab(Form child)
        {
            foreach (ToolStripItem item in Items)
            {
                if (item.Tag == child)
                {
                    return item;
                }
            }

            return null;
        }

        private void MdiChildFormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes so the closed form keeps no handler pointing back at the strip.
            Form child = (Form)sender;
            child.FormClosed -= MdiChildFormClosed;
            ToolStripItem item = FindTab(child);
            if (item != null)
            {
                // The field is cleared directly instead of through SelectedTab, so the button
                // about to be disposed is not touched again.
                if (item == this.selectedTab)
                {
                    this.selectedTab = null;
                }

                Items.Remove(item);
                item.Dispose();
            }
        }

        private void MdiParentMdiChildActivate(object sender, EventArgs e)
        {
            FrmEmbeddedContainer child = this.mdiParent.ActiveMdiChild as FrmEmbeddedContainer;
            if (child == null)
            {
                return;
            }

            ToolStripItem item = FindTab(child);
            if (item == null)
            {
                // Created once per window, with FormClosed hooked at the same time so the tab is
                // removed together with its window.
                ToolStripButton button = new ToolStripButton(child.Title, child.Image);
                button.Tag = child;
                button.ToolTipText = child.ToolTipText;
                button.Click += TabClick;
                child.FormClosed += MdiChildFormClosed;
                Items.Add(button);
                item = button;
            }

            SelectedTab = item;
        }

        private void TabClick(object sender, EventArgs e)
        {
            // Activation goes through the main form, so the selection changes only when
            // MdiChildActivate fires, not on the click itself.
            Form child = ((ToolStripItem)sender).Tag as Form;
            if (child != null && UIManager.FrmMain != null)
            {
                UIManager.FrmMain.ActivateMdiChild(child);
            }
        }

        #endregion Methods
    }
}
