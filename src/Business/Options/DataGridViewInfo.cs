/*
 * Stores a DataGridView's sort state and column order in serializable form. SaveFromControl
 * captures the sorted column's DataPropertyName, the sort order and the column names in display
 * order. LoadToControl reapplies the sort and then the column order to a grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    public class DataGridViewInfo
    {
        public DataGridViewInfo()
        {
            SortedColumn = String.Empty;
        }

        public string[] DisplayIndex { get; set; }

        [DefaultValue(SortOrder.None)]
        public SortOrder SortOrder { get; set; }

        [DefaultValue("")]
        public string SortedColumn { get; set; }

        public void LoadToControl(DataGridView dataGridView)
        {
            if (dataGridView == null)
                return;

            // Looks up the column by data property name. When nothing matches, for example when
            // SortedColumn is empty, the grid's sort is left unchanged.
            var column = DataGridViewHelper.FindColumnByDataPropertyName(dataGridView, SortedColumn);
            if (column != null)
                dataGridView.Sort(column, DataGridViewHelper.ToListSortDirection(SortOrder));

            if (!ArrayUtils.IsNullOrEmpty(DisplayIndex))
            {
                // The index advances only for names still present in the grid, so saved columns
                // that are missing are skipped. Example: saved [A, X, B] with X absent gives A = 0
                // and B = 1.
                int index = 0;
                DisplayIndex.ForEach(d =>
                {
                    if (!dataGridView.Columns.Contains(d))
                        return;

                    var c = dataGridView.Columns[d];
                    if (c == null)
                        return;
                    c.DisplayIndex = index;
                    index++;
                });
            }
        }

        public void SaveFromControl(DataGridView dataGridView)
        {
            if (dataGridView == null)
                return;

            if (dataGridView.SortedColumn != null)
            {
                // Saves DataPropertyName, the key that LoadToControl uses to find the column
                // again.
                SortedColumn = dataGridView.SortedColumn.DataPropertyName;
                SortOrder = dataGridView.SortOrder;
            }
            else
            {
                SortedColumn = String.Empty;
                SortOrder = SortOrder.None;
            }

            // Saves column Names ordered by their current display position, matching the Name
            // lookups in LoadToControl.
            DisplayIndex = dataGridView.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex)
                .Select(c => c.Name)
                .ToArray();
        }
    }
}
