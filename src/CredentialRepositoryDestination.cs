/*
 * Enumerates eight credential repository destinations, from Domain to Proxy.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CredentialRepositoryDestination
    {
        Domain,
        Session,
        LogMeIn,
        VPN,
        RemoteDesktopGateway,
        DataEntry,
        Tools,
        Proxy
    }
}
