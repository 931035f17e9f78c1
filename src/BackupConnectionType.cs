/*
 * Enumerates four backup types; None is zero and thus the default value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum BackupConnectionType
    {
        None,
        File,
        Html,
        Online
    }
}
