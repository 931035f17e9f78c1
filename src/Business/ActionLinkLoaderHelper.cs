/*
 * Builds a vertical list of WinForms controls that mirrors a tool strip menu, so its commands can
 * be shown as clickable links. Each helper appends what it creates to the caller's control list
 * and docks it to the top. Separators become labels drawn as a horizontal line, and menu items
 * become panels that wrap an action link label. Clicking a link runs the menu item kept in its
 * Tag. Clicking a panel or a line label only moves focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class ActionLinkLoaderHelper
    {
        /// <summary>
        /// Creates an empty label drawn as a horizontal line to split links into groups. Its Tag is
        /// set to the given menu item, but its click only moves focus.
        /// </summary>
        public static LabelControl AddGroup(ToolStripItem toolStripSeparator, List<Control> controls, ToolStripItem menu)
        {
            LabelControl label = new LabelControl();
            label.Text = string.Empty;
            label.LineVisible = true;
            label.AutoSizeMode = LabelAutoSizeMode.Vertical;
            label.Dock = DockStyle.Top;
            label.LookAndFeel.UseDefaultLookAndFeel = false;
            label.Click += panel_Click;
            label.Tag = menu;
            controls.Add(label);
            return label;
        }

        /// <summary>
        /// Adds a bold caption label. Clicking it only moves focus.
        /// </summary>
        public static System.Windows.Forms.Label AddLabel(string text, List<Control> controls)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Font = FontManager.BoldFont;
            label.Text = text;
            label.Dock = DockStyle.Top;
            label.Click += panel_Click;
            controls.Add(label);
            return label;
        }

        public static Panel AddLink(ToolStripMenuItem menu, List<Control> controls)
        {
            return AddLink(menu, false, controls);
        }

        public static Panel AddLink(ToolStripMenuItem menu, bool newGroup, List<Control> controls)
        {
            return AddLink(menu, null, newGroup, controls);
        }

        /// <summary>
        /// Returns null and adds nothing when menu is null. Otherwise it adds a 22-pixel panel
        /// holding the link and, when newGroup is set, a line label right after it.
        /// </summary>
        public static Panel AddLink(ToolStripMenuItem menu, string text, bool newGroup, List<Control> controls)
        {
            if (menu == null)
            {
                return null;
            }

            Controls.ActionLinkLabel label = new ActionLinkLabel();
            label.Image = menu.Image;
            label.Click += LinkLabel_Click;

            label.ForeColor = Color.FromArgb(59, 152, 211);
            // Hover and normal colors match the fore color, so the link does not change color
            // under the mouse.
            label.ColorHover = label.ForeColor;
            label.ColorNormal = label.ForeColor;

            label.Tag = menu;

            // Text precedence is the explicit text, then TextRibbon for a
            // ToolStripAdvancedMenuItem, then the item's own Text.
            if (!string.IsNullOrEmpty(text))
                label.Text = text;
            else
            {
                var advancedItem = menu as ToolStripAdvancedMenuItem;
                if (advancedItem != null)
                {
                    label.Text = advancedItem.TextRibbon;
                }
                else
                {
                    label.Text = menu.Text;
                }
            }

            label.Height = 22;

            Panel panel = new Panel();
            panel.Padding = new Padding(0);
            panel.Dock = DockStyle.Top;
            panel.Height = 22;
            panel.Tag = menu;
            panel.Controls.Add(label);
            panel.Click += panel_Click;

            controls.Add(panel);

            if (newGroup)
            {
                AddGroup(null, controls, menu);
            }

            return panel;
        }

        /// <summary>
        /// Does nothing for a null menu. Drop-down items that are neither separators nor
        /// ToolStripMenuItem are skipped.
        /// </summary>
        public static void AddLinks(ToolStripMenuItem menu, List<Control> controls)
        {
            if (menu == null)
            {
                return;
            }

            // Only the first menu item gets newGroup, so a line follows the first link. For items
            // A, separator, B the output is: panel A, line, line, panel B.
            bool newGroup = true;

            ToolStripItemCollection collection = menu.DropDownItems;
            // The loop runs over a snapshot of the drop-down items taken before any controls are
            // built.
            List<ToolStripItem> collectionCopied = new List<ToolStripItem>();
            foreach (ToolStripItem item in collection)
            {
                collectionCopied.Add(item);
            }

            foreach (ToolStripItem item in collectionCopied)
            {
                if (item is ToolStripSeparator)
                {
                    AddGroup(item, controls, item);
                }
                else
                {
                    var menuItem = item as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        var panel = AddLink(menuItem, newGroup, controls);

                        // Panel visibility is taken from WinFormsUtils.GetIsVisibleInternal for
                        // the item, not set to true.
                        panel.Visible = (WinFormsUtils.GetIsVisibleInternal(menuItem));

                        newGroup = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the menu item stored in the sender's Tag. It does nothing when the sender, its Tag,
        /// or a ToolStripMenuItem cast is missing.
        /// </summary>
        private static void LinkLabel_Click(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null || control.Tag == null)
            {
                return;
            }

            ToolStripMenuItem menu = control.Tag as ToolStripMenuItem;

            if (menu == null)
            {
                return;
            }

            menu.PerformClick();
        }

        /// <summary>
        /// Selects the clicked control if it can take focus, then selects its parent, so focus ends
        /// on the parent whenever one exists.
        /// </summary>
        private static void panel_Click(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control == null)
            {
                return;
            }

            if (control.CanFocus)
            {
                control.Select();
            }

            if (control.Parent != null)
            {
                control.Parent.Select();
            }
        }

    }
}
