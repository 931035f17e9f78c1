/*
 * Five log record targets numbered 0 to 4; None is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LocalLogRecordType
    {
        None,
        Disabled,
        File,
        Database,
        Both
    }
}
