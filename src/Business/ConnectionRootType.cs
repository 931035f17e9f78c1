/*
 * Enumerates the three root kinds: Sessions, Credentials and SessionTools, from zero.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionRootType
    {
        Sessions,
        Credentials,
        SessionTools
    }
}
