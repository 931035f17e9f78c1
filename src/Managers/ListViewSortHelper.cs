/*
 * Hooks the list view's ColumnClick event in the constructor. On each click it updates the
 * remembered column and direction and builds a fresh comparer from the type listed for that
 * column. Enabled turns sorting off by removing the sorter, and turns it back on by rebuilding the
 * sorter from the remembered state.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Sorts a list view when a column header is clicked, with the comparer type given for that
    /// column; a second click on the same column reverses the order. While disabled (during bulk
    /// loads) the list is left unsorted.
    /// </summary>
    public class ListViewSortHelper
    {
        #region Fields

        private readonly ListView listView;
        private readonly Type[] sortTypes;
        /// <summary>
        /// -1 and None mean that no column has been clicked yet, and in that case CreateSorter
        /// yields no comparer.
        /// </summary>
        private int column = -1;
        private bool enabled = true;
        private SortOrder order = SortOrder.None;

        #endregion

        #region Constructors

        public ListViewSortHelper(ListView listView, params Type[] sortTypes)
        {
            this.listView = listView;
            this.sortTypes = sortTypes;
            this.listView.ColumnClick += this.ListView_ColumnClick;
        }

        #endregion

        #region Properties

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                this.listView.ListViewItemSorter = value ? this.CreateSorter() : null;
            }
        }

        #endregion

        #region Methods

        private IComparer CreateSorter()
        {
            if (this.column < 0 || this.order == SortOrder.None || this.sortTypes == null || this.sortTypes.Length == 0)
            {
                return null;
            }

            // Columns past the end of the list reuse the last type: with two types, column 3 uses
            // the second. Each type needs a public parameterless constructor and must implement
            // IComparer.
            var type = this.sortTypes[Math.Min(this.column, this.sortTypes.Length - 1)];
            var sorter = (IComparer)Activator.CreateInstance(type);
            // Only ListViewTextSort is told the column and direction; any other comparer type is
            // used exactly as constructed.
            var textSort = sorter as ListViewTextSort;
            if (textSort != null)
            {
                textSort.Column = this.column;
                textSort.Order = this.order;
            }
            return sorter;
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!this.enabled)
            {
                return;
            }

            // A repeat click on an ascending column turns it descending. Any other click,
            // including a repeat click on a descending column, sorts ascending.
            this.order = e.Column == this.column && this.order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            this.column = e.Column;
            this.listView.ListViewItemSorter = this.CreateSorter();
            this.listView.Sort();
        }

        #endregion
    }
}
