/*
 * Single value, None, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SnmpSecurityLevel
    {
        None
    }
}
