/*
 * Seven duplicate choices, 0 to 6: Cancel, three "All" choices, then three single ones.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DuplicateAction
    {
        Cancel,
        IgnoreAll,
        OverwriteAll,
        AddAll,
        Ignore,
        Overwrite,
        Add
    }
}
