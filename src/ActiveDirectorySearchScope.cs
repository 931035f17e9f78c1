/*
 * Enumerates two search scope values, OneLevel (zero) and Subtree (one).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ActiveDirectorySearchScope
    {
        OneLevel,
        Subtree
    }
}
