/*
 * Builds the two-column Name/Description details list used by the variable frames, with full-row,
 * single-item selection.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The name/description list of the variable frames.
    /// </summary>
    internal static class VariableList
    {
        public static ListView Create(string name)
        {
            ListView list = new ListView();
            list.Columns.Add("Name", 250);
            list.Columns.Add("Description", 450);
            list.Dock = DockStyle.Fill;
            list.FullRowSelect = true;
            // Keeps the selected row highlighted when focus leaves the list.
            list.HideSelection = false;
            list.MultiSelect = false;
            list.Name = name;
            list.View = View.Details;
            return list;
        }
    }
}
