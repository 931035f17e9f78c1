/*
 * A single value, numbered 0, so every unset field holds it.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LastPassModeType
    {
        CredentialRedirection
    }
}
