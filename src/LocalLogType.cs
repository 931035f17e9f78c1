/*
 * Three local log kinds; Error is 0, so unset fields read Error.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LocalLogType
    {
        Error,
        Info,
        ErrorSilent
    }
}
