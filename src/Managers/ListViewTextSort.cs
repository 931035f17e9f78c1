/*
 * Compares two items by the text of the sub item at Column under the current culture, and negates
 * the result for descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Orders list view items by the text of one column, ignoring case.
    /// </summary>
    public class ListViewTextSort : IComparer
    {
        public int Column { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            int result = string.Compare(GetText(x as ListViewItem), GetText(y as ListViewItem), StringComparison.CurrentCultureIgnoreCase);
            return this.Order == SortOrder.Descending ? -result : result;
        }

        private string GetText(ListViewItem item)
        {
            // Non-items, and items with too few sub items, count as empty text, so they sort first
            // in ascending order.
            if (item == null || this.Column >= item.SubItems.Count)
            {
                return string.Empty;
            }
            return item.SubItems[this.Column].Text;
        }
    }
}
