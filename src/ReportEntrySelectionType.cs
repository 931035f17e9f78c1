/*
 * Single value, SelectedEntriesInNavigationPane, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ReportEntrySelectionType
    {
        SelectedEntriesInNavigationPane
    }
}
