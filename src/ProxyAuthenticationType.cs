/*
 * Proxy authentication choices with implicit values: Basic is 0 and Ntlm is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ProxyAuthenticationType
    {
        Basic,
        Ntlm
    }
}
