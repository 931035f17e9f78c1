/*
 * Proxy handling choices with implicit values in order: Default 0, NoProxy 1, Custom 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ProxySettingType
    {
        Default,
        NoProxy,
        Custom
    }
}
