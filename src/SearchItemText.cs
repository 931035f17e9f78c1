/*
 * Contains is 0, which makes it the default; EndsWith is 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SearchItemText
    {
        Contains,
        StartsWith,
        EndsWith
    }
}
