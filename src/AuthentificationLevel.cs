/*
 * Enumerates three authentication level values; ConnectDontWarnMe is zero, the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum AuthentificationLevel
    {
        ConnectDontWarnMe,
        DontConnect,
        WarnMe
    }
}
