/*
 * Single value, NotSpecified, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SnmpDestinationEngine
    {
        NotSpecified
    }
}
