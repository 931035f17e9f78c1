/*
 * False is 0, Inserted is 1, Updated is 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SaveDataRowResult
    {
        False,
        Inserted,
        Updated
    }
}
