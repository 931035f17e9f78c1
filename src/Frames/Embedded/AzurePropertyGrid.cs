/*
 * Builds the property grid that every Azure detail frame shows, with the same layout and behaviour
 * in each frame.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The read-only property grid of the Azure detail panels.
    /// </summary>
    internal static class AzurePropertyGrid
    {
        public static PropertyGrid Create()
        {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.HelpVisible = false;
            grid.Name = "pgProperties";
            grid.PropertySort = PropertySort.Alphabetical;
            grid.ToolbarVisible = false;
            // Redraws the whole grid after any value edit, so other rows show the object's current
            // values.
            grid.PropertyValueChanged += (sender, e) => grid.Refresh();
            return grid;
        }
    }
}
