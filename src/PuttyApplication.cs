/*
 * Four choices with implicit values in order: Kitty 0, PLink 1, Configured 2, Putty 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PuttyApplication
    {
        Kitty,
        PLink,
        Configured,
        Putty
    }
}
