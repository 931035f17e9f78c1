using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// List view drawn with the system explorer theme, with keyboard-like moves of the selection.
    /// </summary>
    public class ListViewXP : ListView
    {
        public ListViewXP()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Selects the item after the selected one (the first when none is selected).
        /// </summary>
        public void SelectNextItem()
        {
            MoveSelection(1);
        }

        /// <summary>
        /// Selects the item before the selected one (the last when none is selected).
        /// </summary>
        public void SelectPreviousItem()
        {
            MoveSelection(-1);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ExplorerTheme.Apply(this);
        }

        private void MoveSelection(int step)
        {
            if (Items.Count == 0)
            {
                return;
            }

            int index;
            if (SelectedIndices.Count == 0)
            {
                index = step > 0 ? 0 : Items.Count - 1;
            }
            else
            {
                index = SelectedIndices[0] + step;
                if (index < 0 || index >= Items.Count)
                {
                    return;
                }
            }

            SelectedItems.Clear();
            ListViewItem item = Items[index];
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
        }
    }
}
