/*
 * Online check methods: None (0) or Ping (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PingOnlineMethod
    {
        None,
        Ping
    }
}
