/*
 * Builds a read-only, full-row-select DataGridView for list views, named by the caller.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The read-only list grid shown by the dashboard views.
    /// </summary>
    internal static class EmbeddedGrid
    {
        public static DataGridView Create(string name)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // Each column is sized to fit every cell, header included, so widths change whenever
            // the data source changes.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.Dock = DockStyle.Fill;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }
    }
}
