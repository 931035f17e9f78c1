/*
 * Chooses whether TreeViewMultiSelect keeps one selected node or several.
 */
namespace Daldevel.RemoteDesktopManager.Controls
{
    public enum TreeViewSelectionMode
    {
        SingleSelect,
        MultiSelect
    }
}
