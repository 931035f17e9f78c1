/*
 * Log close modes: None, NotSupported or OnDisconnect.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionLogCloseMode
    {
        None,
        NotSupported,
        OnDisconnect
    }
}
