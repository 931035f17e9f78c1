/*
 * V3 is 0, so default(SnmpVersion) is V3; V1 is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SnmpVersion
    {
        V3,
        V1
    }
}
