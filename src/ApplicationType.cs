/*
 * Enumerates three application values, Agent, RemoteDesktopManager and Vault, from zero.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ApplicationType
    {
        Agent,
        RemoteDesktopManager,
        Vault
    }
}
