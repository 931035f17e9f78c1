/*
 * WinForms helpers for finding, centering, selecting and scrolling controls, walking TreeView
 * nodes by Tag, and reading keyboard and visibility state. Most are static methods or extensions
 * that do nothing, or return null or false, when given null. Two paths go past the public API:
 * GetIsVisibleInternal reads Control's non-public state through reflection with fallbacks, and
 * ScrollToEnd sends a scroll message through user32 SendMessage. The tree helpers recurse through
 * TreeNodeCollection depth first, and the ListView helpers share SelectItemAt to move a single
 * selection.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Daldevel.Utils
{
    public static class WinFormsUtils
    {
        #region Constants

        /// <summary>
        /// Scroll-bar message and its bottom code, sent together by ScrollToEnd.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int SB_BOTTOM = 7;

        #endregion

        #region Properties

        /// <summary>
        /// The icon of the running executable.
        /// </summary>
        public static Icon ApplicationIcon
        {
            get
            {
                try
                {
                    // Falls back to the generic application icon when the icon can't be extracted
                    // from the executable path.
                    return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                }
                catch (Exception)
                {
                    return SystemIcons.Application;
                }
            }
        }

        public static bool ControlPressed
        {
            // ModifierKeys reads the keyboard state at the moment of the call, not the state from
            // any event.
            get { return (Control.ModifierKeys & Keys.Control) == Keys.Control; }
        }

        public static bool ShiftPressed
        {
            get { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
        }

        #endregion

        #region Methods

        public static void CenterControl(Control control)
        {
            if (control == null || control.Parent == null)
            {
                return;
            }

            Size parentSize = control.Parent.ClientSize;
            // Integer halves of the leftover space, e.g. a parent 300 wide and a control 100 wide
            // give x 100; a control larger than its parent gets a negative offset.
            control.Location = new Point((parentSize.Width - control.Width) / 2, (parentSize.Height - control.Height) / 2);
        }

        /// <summary>
        /// Centers the form on the screen that holds most of it.
        /// </summary>
        public static void CenterScreen(Form form)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            // The working area leaves out the taskbar, and adding its Left and Top keeps the form
            // on that screen when monitors are offset.
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
        }

        public static void ClearTags(TreeView treeView)
        {
            // Sets every node's Tag to null at every depth.
            ClearTags(treeView.Nodes);
        }

        /// <summary>
        /// Selects the row under the mouse on a right click, so that the context menu acts on it.
        /// </summary>
        public static void DataGridViewSelectOnRightClick(object sender, MouseEventArgs e)
        {
            var grid = sender as DataGridView;
            if (grid == null || e.Button != MouseButtons.Right)
            {
                return;
            }

            // The event coordinates must be relative to the grid, so the handler belongs on the
            // grid's own mouse events.
            DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
            // Headers and empty space give a negative row and are ignored.
            if (hit.RowIndex < 0)
            {
                return;
            }

            // An already selected row keeps the existing multi-selection, so a context menu can
            // act on several rows.
            if (!grid.Rows[hit.RowIndex].Selected)
            {
                grid.ClearSelection();
                grid.Rows[hit.RowIndex].Selected = true;
            }

            // A row-header click has column -1 and leaves the current cell alone.
            if (hit.ColumnIndex >= 0)
            {
                grid.CurrentCell = grid.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
        }

        /// <summary>
        /// Finds a child control by name at any depth.
        /// </summary>
        public static Control FindControl(Control parent, string name)
        {
            if (parent == null)
            {
                return null;
            }

            // Passing true searches all nested children by Name; the first match in search order
            // wins.
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        public static TreeNode FindTreeNodeFromTag(TreeView treeView, object tag)
        {
            // Depth first, each node before its children; object.Equals means a null tag matches
            // the first node whose Tag is null.
            return treeView == null ? null : FindTreeNodeFromTag(treeView.Nodes, tag);
        }

        /// <summary>
        /// The control that has the keyboard focus in this process, looking into containers.
        /// </summary>
        public static Control GetFocusedControl()
        {
            // ActiveForm is null when the application is not in the foreground, and the result is
            // then null too.
            Form form = Form.ActiveForm;
            // An MDI parent's focus lies in its active child, so the walk starts there.
            if (form != null && form.IsMdiContainer && form.ActiveMdiChild != null)
            {
                form = form.ActiveMdiChild;
            }

            Control control = form;
            var container = control as IContainerControl;
            // Descends through nested containers, such as user controls, until no deeper active
            // control is reported.
            while (container != null && container.ActiveControl != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }

            return control;
        }

        /// <summary>
        /// The control's own Visible setting, which, unlike Visible, does not depend on its
        /// parents being shown.
        /// </summary>
        public static bool GetIsVisibleInternal(this Control control)
        {
            if (control == null)
            {
                return false;
            }

            MethodInfo getState = typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null);
            if (getState != null)
            {
                // STATE_VISIBLE
                return (bool)getState.Invoke(control, new object[] { 0x2 });
            }

            // For runtimes whose Control has no GetState but keeps the flag in an is_visible
            // field.
            FieldInfo isVisible = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);
            if (isVisible != null)
            {
                return (bool)isVisible.GetValue(control);
            }

            // Last resort, which depends on the parents being shown.
            return control.Visible;
        }

        /// <summary>
        /// The item's own Visible setting, whether or not its menu is shown.
        /// </summary>
        public static bool GetIsVisibleInternal(this ToolStripItem item)
        {
            // Available is the item's own setting, while Visible also needs its owner to be shown.
            return item != null && item.Available;
        }

        /// <summary>
        /// The shortcut text as menus show it, e.g. "Ctrl+Shift+F".
        /// </summary>
        public static string GetShortcutKeyDisplayString(Keys keys)
        {
            if (keys == Keys.None)
            {
                // Keys.None gives empty text rather than the converter's name for None.
                return string.Empty;
            }

            return new KeysConverter().ConvertToString(keys);
        }

        /// <summary>
        /// Hides the icon of a maximized MDI child that WinForms adds at the left of the menu.
        /// </summary>
        public static void HideMenuStripMDIIcon(this MenuStrip menuStrip)
        {
            if (menuStrip == null || menuStrip.Items.Count == 0)
            {
                return;
            }

            ToolStripItem item = menuStrip.Items[0];
            // The item's type is not public, so it is matched by type name; only the first item is
            // checked.
            if (item.GetType().Name == "SystemMenuItem")
            {
                item.Visible = false;
            }
        }

        public static void ScrollToEnd(TextBoxBase textBox)
        {
            if (textBox == null)
            {
                return;
            }

            // Moving the caret to the end and scrolling to it brings the last text into view; the
            // SB_BOTTOM message then pushes the scroll bar fully down.
            textBox.SelectionStart = textBox.TextLength;
            textBox.ScrollToCaret();
            // Checking IsHandleCreated avoids creating a handle just to read Handle, and the
            // platform check keeps the user32 call to Windows.
            if (textBox.IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SendMessage(textBox.Handle, WM_VSCROLL, (IntPtr)SB_BOTTOM, IntPtr.Zero);
            }
        }

        public static void SelectNextItem(this ListView listView)
        {
            SelectItemAt(listView, 1);
        }

        public static void SelectPreviousItem(this ListView listView)
        {
            SelectItemAt(listView, -1);
        }

        private static void ClearTags(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Tag = null;
                ClearTags(node.Nodes);
            }
        }

        private static TreeNode FindTreeNodeFromTag(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                // object.Equals compares by the tag's own Equals, so equal values match, not only
                // the same instance.
                if (Equals(node.Tag, tag))
                {
                    return node;
                }

                TreeNode found = FindTreeNodeFromTag(node.Nodes, tag);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves the selection by offset from the focused (or first selected) item, staying
        /// within the list.
        /// </summary>
        private static void SelectItemAt(ListView listView, int offset)
        {
            if (listView == null || listView.Items.Count == 0)
            {
                return;
            }

            // With no focused or selected item, the start sits just outside the list, so +1 lands
            // on the first item and -1 on the last.
            int index = listView.FocusedItem != null ? listView.FocusedItem.Index
                : listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : (offset > 0 ? -1 : listView.Items.Count);
            // Clamping keeps the selection at the ends, e.g. +1 on the last item selects it again.
            int newIndex = Math.Max(0, Math.Min(listView.Items.Count - 1, index + offset));

            // Clearing first leaves exactly one item selected and focused.
            listView.SelectedItems.Clear();
            ListViewItem item = listView.Items[newIndex];
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #endregion
    }
}
