/*
 * Mirrors a drop-down menu as a panel of large buttons, one per menu item. LoadDataInControls
 * rebuilds the panel from GetMenuItems, which derived pages override to mirror other menus. Each
 * button keeps its menu item in Tag. SetControlStates copies the item's enabled and visible state
 * onto its button, and a click either runs the item or shows its submenu. Separators become line
 * breaks instead of buttons.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Backstage page of the import menu: one button for each entry of the menu, which runs the
    /// entry (or opens its submenu). The other backstage pages built on menus derive from it.
    /// </summary>
    public class FreImportRibbonTabView : FreRibbonTabView
    {
        #region Fields

        /// <summary>
        /// Wrapping flow of buttons; a flow break set on a button starts a new row after it.
        /// </summary>
        private FlowLayoutPanel pnlButtons;

        #endregion

        #region Methods

        public override void LoadDataInControls()
        {
            this.pnlButtons.SuspendLayout();
            try
            {
                // Existing buttons are dropped on every reload, so the panel always matches the
                // current menu.
                this.pnlButtons.Controls.Clear();
                // Without a menu manager the page stays empty; the finally block still resumes
                // layout after this early return.
                if (UIManager.MainMenuManager == null)
                {
                    return;
                }

                foreach (ToolStripItem item in this.GetMenuItems())
                {
                    if (item is ToolStripSeparator)
                    {
                        // A separator sets a flow break on the last button added, so the buttons
                        // after it start a new row; a leading separator has no button to mark and
                        // is skipped, and consecutive separators set the same break again.
                        if (this.pnlButtons.Controls.Count > 0)
                        {
                            this.pnlButtons.SetFlowBreak(this.pnlButtons.Controls[this.pnlButtons.Controls.Count - 1], true);
                        }

                        continue;
                    }

                    this.pnlButtons.Controls.Add(this.CreateButton(item));
                }
            }
            finally
            {
                this.pnlButtons.ResumeLayout(true);
            }
        }

        public override void SetControlStates()
        {
            foreach (Control control in this.pnlButtons.Controls)
            {
                // Only buttons made by CreateButton carry a menu item in Tag; other controls are
                // left as they are.
                var item = control.Tag as ToolStripItem;
                if (item != null)
                {
                    control.Enabled = item.Enabled;
                    control.Visible = item.GetIsVisibleInternal();
                }
            }
        }

        /// <summary>
        /// The menu entries shown as buttons, in menu order.
        /// </summary>
        protected virtual IEnumerable<ToolStripItem> GetMenuItems()
        {
            // The items are copied into a list when this is called, so later changes to the menu
            // do not affect the loop that consumes it.
            return UIManager.MainMenuManager.MnuImport.DropDownItems.Cast<ToolStripItem>().ToList();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlButtons = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, Name = "pnlButtons", Padding = new Padding(10) };
            this.Controls.Add(this.pnlButtons);
            this.Name = this.GetType().Name;
        }

        private Button CreateButton(ToolStripItem item)
        {
            var advancedItem = item as ToolStripAdvancedMenuItem;
            var button = new Button
                {
                    Image = advancedItem != null && advancedItem.LargeImage != null ? advancedItem.LargeImage : item.Image,
                    ImageAlign = ContentAlignment.TopCenter,
                    Name = "but" + item.Name,
                    Size = new Size(110, 90),
                    Tag = item,
                    Text = item.Text,
                    TextAlign = ContentAlignment.BottomCenter,
                    TextImageRelation = TextImageRelation.ImageAboveText
                };
            button.Click += (sender, e) =>
                {
                    var menuItem = item as ToolStripMenuItem;
                    // An item with a submenu opens that submenu just below the button's
                    // bottom-left corner instead of running a click.
                    if (menuItem != null && menuItem.HasDropDownItems)
                    {
                        menuItem.DropDown.Show(button, new Point(0, button.Height));
                        return;
                    }

                    // Runs the menu item's own click handling, so the button acts exactly like the
                    // menu entry.
                    item.PerformClick();
                };
            return button;
        }

        #endregion
    }
}
