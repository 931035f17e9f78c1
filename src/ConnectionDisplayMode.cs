/*
 * Display modes for a connection: Default, Unknown, Embedded, External or Undocked.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionDisplayMode
    {
        Default,
        Unknown,
        Embedded,
        External,
        Undocked
    }
}
