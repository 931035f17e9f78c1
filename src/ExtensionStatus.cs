/*
 * Three extension states numbered 0 to 2: NotInstalled, Installed, OutOfDate.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ExtensionStatus
    {
        NotInstalled,
        Installed,
        OutOfDate
    }
}
