/*
 * Private key sources: File (0), Data (1), or NoKey (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PrivateKeyType
    {
        File,
        Data,
        NoKey
    }
}
