/*
 * Walk is 0, which makes it the default; Get is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SnmpCommand
    {
        Walk,
        Get
    }
}
