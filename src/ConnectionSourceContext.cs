/*
 * Source contexts for a connection: Default, Virtual or Dashboard.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionSourceContext
    {
        Default,
        Virtual,
        Dashboard
    }
}
